// The project's WelfareOnline (missing from the tree): one online-time reward of the day (table
// WelfareOnline: ID = order, Time = minutes online after the previous claim, Reward).
// State 0 received, 1 next to get (once RestOnlineTime has run out), 2 later.
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol.ZC;
using static NET;

public class WelfareOnline
{
    Data mData;
    Callback_Request<PKS_ZC_ONLINE_REWARD> mCallback;

    public List<PLAYER.RewardInfo> RewardList;

    public WelfareOnline(Data data)
    {
        mData = data;
        RewardList = Welfare7Days.ParseRewards(data.GetString("Reward"));
    }

    public int Id { get { return mData.ID; } }
    public int Minutes { get { return mData.GetInt("Time"); } }
    public string NeedOnlineTime { get { return string.Format(TEXT.LABEL("OnlineMinutes"), Minutes); } }

    public int State
    {
        get { return Id <= PLAYER.ReceiveTimeOnline ? 0 : Id == PLAYER.ReceiveTimeOnline + 1 ? 1 : 2; }
    }

    public int GetRewardCnt() { return RewardList.Count; }

    public void Get(Callback_Request<PKS_ZC_ONLINE_REWARD> callback)
    {
        mCallback = callback;
        PLAYER.curWelfareOnline = this;
        GAME_REQ.Request_OnlineWelfare();
    }

    public void OnGet(PKS_ZC_ONLINE_REWARD msg)
    {
        if (mCallback != null)
            mCallback(msg);
        mCallback = null;
    }
}
