// The project's WelfareLevel (missing from the tree): one level reward (table WelfareLevel: Level,
// Reward). State 0 received, 1 can get, 2 level not reached.
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol.ZC;
using static NET;

public class WelfareLevel
{
    Data mData;
    int mState = 2;
    Callback_Request<PKS_ZC_LEVEL_REWARD> mCallback;

    public List<PLAYER.RewardInfo> RewardList;

    public WelfareLevel(Data data)
    {
        mData = data;
        RewardList = Welfare7Days.ParseRewards(data.GetString("Reward"));
        InitState();
    }

    public int Id { get { return mData.ID; } }
    public int Level { get { return mData.GetInt("Level"); } }
    public int State { get { return mState; } }

    public void InitState()
    {
        int level = PLAYER.CurrentActorInfo != null ? PLAYER.CurrentActorInfo.level : 0;
        // A received reward outranks a reached one. With Level 10 and ReceiveLevel 12 the state is
        // 0 whatever the player's level. With ReceiveLevel 8 it is 1 at player level 15 and 2 at
        // player level 5. No current actor counts as level 0.
        mState = Level <= PLAYER.ReceiveLevel ? 0 : level >= Level ? 1 : 2;
    }

    public int GetRewardCnt() { return RewardList.Count; }

    public void Get(Callback_Request<PKS_ZC_LEVEL_REWARD> callback)
    {
        // A second Get before the answer replaces the stored callback, so only the last one is
        // called.
        mCallback = callback;
        PLAYER.curWelfareLevel = this;
        GAME_REQ.Request_LevelWelfare();
    }

    public void OnGet(PKS_ZC_LEVEL_REWARD msg)
    {
        // The state is recomputed before the callback runs, so the callback already sees the new
        // State. Clearing the callback afterwards stops a repeated OnGet from calling it twice.
        InitState();
        if (mCallback != null)
            mCallback(msg);
        mCallback = null;
    }
}
