// A buff on an actor, as the buff list shows it.
using DataProperty;
using Message.Server.Game.Protocol.ZC;

namespace Share
{
    public class Buff : global::Buff
    {
        public Buff(PKS_ZC_BUFF packet, Data data) : base(packet, data) { }
    }
}
