/*
 * Builds one activity-point reward box from a config row and a received flag, and tracks its state
 * through a claim. The constructor reads the threshold and rewards for box index idx and compares
 * the threshold with ActivityManager.curActivityValue, so that value must be set before boxes are
 * built. GetReward sends the claim request and stores the callback, and GetRewardResult, run when
 * the answer arrives, marks the box Received and forwards the message.
 */
using System;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;
using static NET;
using Share;

public class ActivityBox : IActivityBox
{
    private int myActivityValue;
    private ActivityBoxState myState;
    private List<CardInfo> rewardList = new List<CardInfo>();

    public ActivityBox(DataProperty.Data mData, char receive, int idx)
    {
        myActivityValue = mData.GetInt("ActivityNode" + idx);
        // A '0' flag means not yet claimed: with a threshold of 60, a current value of 75 gives
        // Active and a value of 40 gives Unlock.
        if (receive == '0')
        {
            myState = (ActivityManager.curActivityValue >= myActivityValue) ? ActivityBoxState.Active : ActivityBoxState.Unlock;
        }
        else
        {
            myState = ActivityBoxState.Received;
        }

        string reward = mData.GetString("Reward" + idx);
        // Rewards are 'id:count' pairs joined by '|', so '1001:5|1002:1' yields two cards with
        // pileNum 5 and 1.
        string[] rewards = reward.Split('|');
        foreach (string itemStr in rewards)
        {
            string[] ary = itemStr.Split(':');
            CardInfo card = new CardInfo(0UL, ZALVEROUtil.ToInt(ary[0]));
            card.pileNum = ZALVEROUtil.ToInt(ary[1]);
            rewardList.Add(card);
        }
    }

    public int MyActivityValue
    {
        get
        {
            return myActivityValue;
        }
    }

    public List<CardInfo> RewardList
    {
        get
        {
            return rewardList;
        }
    }

    public ActivityBoxState MyState
    {
        get
        {
            return myState;
        }
    }

    private Callback_Request<PKS_ZC_GET_ACTIVITY_REWARD> rewardCallback;
    public void GetReward(Callback_Request<PKS_ZC_GET_ACTIVITY_REWARD> callback = null)
    {
        GAME_REQ.Request_ActivityGetReward(Message.Server.Game.Protocol.CZ.PKS_CZ_GET_ACTIVITY_REWARD.ActivityType.Box);
        rewardCallback = callback;
    }

    public void GetRewardResult(PKS_ZC_GET_ACTIVITY_REWARD msg)
    {
        myState = ActivityBoxState.Received;
        if (rewardCallback != null)
            rewardCallback(msg);
    }
}
