/*
 * Assigns a fixed hexadecimal constant to Id<CZ>.Value when GenerateId is called.
 */
using ProtoBuf;
using Engine.Foundation;

namespace Server.Game.Protocol
{
    #region SOCKET_FOUNDATION
    internal class CZ
    {
        public static void GenerateId()
        {
            Id<CZ>.Value = 0x20000000;
        }
    }
    #endregion
}
