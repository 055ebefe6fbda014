/*
 * Gives Provider the id 0x200000, the base of the range in which Api.GenerateId numbers the
 * barrack messages.
 */
using Engine.Foundation;
using Server.Barrack.Protocol.Client;
namespace Server.Barrack.Protocol.Client
{
    internal class Provider
    {
        public static void GenerateId()
        {
            Id<Provider>.Value = 0x200000u;
        }
    }
}
