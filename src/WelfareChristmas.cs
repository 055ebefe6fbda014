// The project's WelfareChristmas (missing from the tree): one day of the Christmas 7-day gifts
// (table WelfareChristmas: ID = day, Reward). State 0 received, 1 can get, 2 not yet.
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol.ZC;
using static NET;

public class WelfareChristmas
{
    Data mData;
    Callback_Request<PKS_ZC_CHRISTMAS_SEVEN_DAILY> mCallback;

    public List<PLAYER.RewardInfo> RewardList;

    public WelfareChristmas(Data data)
    {
        mData = data;
        RewardList = Welfare7Days.ParseRewards(data.GetString("Reward"));
    }

    public int Id { get { return mData.ID; } }

    public int State
    {
        get { return Id <= PLAYER.ReceiveChristmas ? 0 : (Id == PLAYER.ReceiveChristmas + 1 && Id <= PLAYER.MaxChristmas) ? 1 : 2; }
    }

    public int GetRewardCnt() { return RewardList.Count; }

    public void Get(Callback_Request<PKS_ZC_CHRISTMAS_SEVEN_DAILY> callback)
    {
        mCallback = callback;
        PLAYER.curWelfareChristmas = this;
        GAME_REQ.Request_ReceiveWelfareChristmas();
    }

    public void OnGet(PKS_ZC_CHRISTMAS_SEVEN_DAILY msg)
    {
        if (mCallback != null)
            mCallback(msg);
        mCallback = null;
    }
}
