using UnityEngine;
using Message.Server.Game.Protocol.ZC;
using Util;

/// <summary>
/// 统一处理从服务器发来的网络数据
/// </summary>
static public partial class NET
{
    static internal partial class GAME_RES
    {
    }
}
