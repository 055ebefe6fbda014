// One mail: a notice (EmailType 0, read and its attachments picked up) or a reward item
using System;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;

// (EmailType 1, claimed into the bag).
public interface IEmail
{
    int EmailType { get; }
    int Type { get; }
    string Title { get; }
    string Detail { get; }
    string Icon { get; }
    string AtlasName { get; }
    string IconName { get; }
    string BorderName { get; }
    string RewardName { get; }
    int Count { get; }
    string DelTime { get; }
    DateTime SendTime { get; }
    bool IsReceive { get; }
    Dictionary<int, int> ResRewardDic { get; }
    Dictionary<int, int> ItemRewardDic { get; }
    void GetDetail(NET.Callback_Request<PKS_ZC_EMAIL_READ> callback);
    void Receive(NET.Callback_Request<PKS_ZC_ATTACHMENT_PICKUP> callback);
    void Get(NET.Callback_Request<PKS_ZC_UPDATE_EMAILITEMS> callback);
}
