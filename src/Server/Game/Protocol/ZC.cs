/*
 * Protocol type whose only logic, GenerateId, sets Id<ZC>.Value to 0x10000000.
 */
using Engine.Foundation;

namespace Server.Game.Protocol
{
    internal class ZC
    { 
        public ZC()
        {
        }

        public static void GenerateId()
        {
            Id<ZC>.Value = 0x10000000;
        }
    }
} // namespace Server.Game.Protocol
