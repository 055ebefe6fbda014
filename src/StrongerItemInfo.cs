// The project's StrongerItemInfo (missing from the tree): one condition of a stronger category
// (e.g. EquipRefine: how many pieces reach the minimum and the perfect value).
using DataProperty;

public class StrongerItemInfo
{
    public enum State { None, Unlock, NonePass, MinPass, PerfectPass }

    public string Name;
    public int OpIndex;
    public int Min;
    public int Perfect;
    public int MinNum;
    public int PerfectNum;
    public int CurNum;
    public int CurMin;
    public string NoneTip;
    public string MinTip;
    public string PerfectTip;
    public string AllPassTip;
    public int VerifyId;
    public State Status = State.None;

    public StrongerItemInfo(Data data)
    {
        Name = data.Name;
        OpIndex = data.GetInt("OpIndex");
        Min = data.GetInt("Min");
        Perfect = data.GetInt("Perfect");
        MinNum = data.GetInt("MinNum");
        PerfectNum = data.GetInt("PerfectNum");
        NoneTip = data.GetString("NoneTip");
        MinTip = data.GetString("MinTip");
        PerfectTip = data.GetString("PerfectTip");
        AllPassTip = data.GetString("AllPassTip");
        VerifyId = data.GetInt("Verify");
    }

    public bool Unlock
    {
        get { return VerifyId <= 0 || PLAYER.CurrentActor == null || Util.Verification.Verify(VerifyId, PLAYER.CurrentActor); }
    }

    // counts: how many pieces reach Min and Perfect; curMin: the lowest value among them.
    public void Update(int minCount, int perfectCount, int curMin)
    {
        CurMin = curMin;
        CurNum = Status == State.MinPass ? perfectCount : minCount;
        if (!Unlock)
            Status = State.None;
        else if (perfectCount >= PerfectNum)
            Status = State.PerfectPass;
        else if (minCount >= MinNum)
            Status = State.MinPass;
        else
            Status = State.NonePass;
        CurNum = Status == State.MinPass ? perfectCount : minCount;
    }
}
