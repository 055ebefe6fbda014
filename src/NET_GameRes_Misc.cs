// The NET.GAME_RES reply handlers that belong to no job area (missing from the tree).
using System.IO;
using Message.Server.Game.Protocol.ZC;

public static partial class NET
{
    internal static partial class GAME_RES
    {
        private static bool OnSend(MemoryStream stream)
        {
            m_protocol.OnMessageParse<PKS_ZC_SEND>(stream);
            return true;
        }
    }
}
