// The project's IActivityBox interface (missing from the tree): an activity-points reward box.
using System.Collections.Generic;
using Share;
using Message.Server.Game.Protocol.ZC;
using static NET;

public interface IActivityBox
{
    int MyActivityValue { get; }
    List<CardInfo> RewardList { get; }
    ActivityBoxState MyState { get; }
    void GetReward(Callback_Request<PKS_ZC_GET_ACTIVITY_REWARD> callback = null);
    void GetRewardResult(PKS_ZC_GET_ACTIVITY_REWARD msg);
}
