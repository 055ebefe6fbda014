// One member of a team, from the server's member record.
using DataProperty;
using Message.Server.Game.Protocol.ZC;

public class TeamMember
{
    public int uid;
    public string name;
    public string job;
    public int level;
    public int hp;
    public int maxHp;
    public bool isOnline;
    public bool isCaptain;

    public TeamMember()
    {
    }

    /// <summary>
    /// The member record carries no captain flag, so the caller passes it.
    /// </summary>
    public TeamMember(PKS_ZC_TEAM_MEMBER msg, bool isCaptain = false)
    {
        uid = msg.uid;
        name = msg.charName;
        job = msg.job;
        level = msg.level;
        hp = msg.hp;
        maxHp = msg.maxHp;
        isOnline = msg.isOnline;
        this.isCaptain = isCaptain;
    }

    public string HeadIcon
    {
        // Built from the Job row's "type" column; an unknown or empty job gives just "hud_face_".
        get { return "hud_face_" + JobData("type"); }
    }

    public string JobName
    {
        get { return JobData("JobName"); }
    }

    string JobData(string key)
    {
        // A null or empty job skips the lookup, and a missing row gives an empty string rather
        // than null.
        Data data = string.IsNullOrEmpty(job) ? null : DataListManager.inst.GetData("Job", job);
        return data == null ? string.Empty : data.GetString(key);
    }
}
