// The server's heartbeat, answered in kind,
// and the reply to the offline login that a reconnect sends.
using System.IO;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;

public static partial class NET
{
    internal static partial class GAME_RES
    {
        static bool OnHeartbeat(MemoryStream stream)
        {
            m_protocol.OnMessageParse<PKS_ZC_HEARTBEAT>(stream);
            m_protocol.Send(new PKS_CZ_HEARTBEAT());
            return true;
        }

        // The reconnect succeeded: stop resending the offline login and drop the wait screen.
        static bool OnUseReconnect(MemoryStream stream)
        {
            m_protocol.OnMessageParse<PKS_ZC_OFFLINE_LOGIN>(stream);
            m_protocol.OnReconnect = null;
            UI.ReleaseWait();
            return true;
        }
    }
}
