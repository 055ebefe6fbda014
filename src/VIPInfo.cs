using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol.ZC;

/// <summary>
/// VIP信息
/// </summary>
public class VIPInfo
{
    public int Level;           //VIP等级
    public bool Obtain;         //是否领取奖励
    /// <summary>
    /// The list is created empty and never null.
    /// </summary>
    public List<PLAYER.RewardInfo> Rewards = new List<PLAYER.RewardInfo>();         //奖励
}
