// The project's Welfare7Days (missing from the tree): one day of the 7-day login gifts (table
// Welfare7Days: ID = day, Reward = "ID:DropType:Min:Max:Ratio|..."). State 0 received, 1 can get, 2 not yet.
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol.ZC;
using static NET;

public class Welfare7Days
{
    Data mData;
    Callback_Request<PKS_ZC_FIRST_SEVEN_DAILY> mCallback;

    public List<PLAYER.RewardInfo> RewardList;

    public Welfare7Days(Data data)
    {
        mData = data;
        RewardList = ParseRewards(data.GetString("Reward"));
    }

    public int Id { get { return mData.ID; } }

    public int State
    {
        get { return Id <= PLAYER.ReceiveDaySeven ? 0 : (Id == PLAYER.ReceiveDaySeven + 1 && (Id <= PLAYER.MaxDaySeven || PLAYER.ReparationDaySeven > 0)) ? 1 : 2; }
    }

    public int GetRewardCnt() { return RewardList.Count; }

    // A day past the login days is a make-up claim.
    public void Get(Callback_Request<PKS_ZC_FIRST_SEVEN_DAILY> callback)
    {
        mCallback = callback;
        PLAYER.curWelfare = this;
        if (Id <= PLAYER.MaxDaySeven)
            GAME_REQ.Request_ReceiveWelfare();
        else
            GAME_REQ.Request_ReparationWelfare();
    }

    public void OnGet(PKS_ZC_FIRST_SEVEN_DAILY msg)
    {
        if (mCallback != null)
            mCallback(msg);
        mCallback = null;
    }

    public static List<PLAYER.RewardInfo> ParseRewards(string str)
    {
        List<PLAYER.RewardInfo> list = new List<PLAYER.RewardInfo>();
        if (string.IsNullOrEmpty(str))
            return list;
        foreach (string s in str.Split('|'))
        {
            PLAYER.RewardInfo info = PLAYER.ParseReward(s);
            info.Num = info.MinNum.ToString();
            list.Add(info);
        }
        return list;
    }
}
