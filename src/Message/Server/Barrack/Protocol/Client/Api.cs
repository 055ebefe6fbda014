/*
 * Assigns fixed numeric message ids to the barrack protocol message types by writing each type's
 * Id<T>.Value slot. Every value sits in the 0x2000xx range, above the base 0x200000 that
 * Provider.GenerateId takes.
 */
using Engine.Foundation;
using Message.Server.Barrack.Protocol.Client;
using Message.Server.Game.Protocol.CZ;
namespace Message.Server.Barrack.Protocol.Client
{
    public class Api
    {
        /// <summary>
        /// These are plain assignments with no checks, so a second call rewrites the same numbers.
        /// The seventeen values are distinct only because they were picked that way, so any new
        /// entry has to avoid them by hand.
        /// </summary>
        public static void GenerateId()
        {
            Id<PKS_BC_USER_LOGIN>.Value = 0x200001u;
            Id<PKS_BC_CHARACTER_INFO>.Value = 0x200002u;
            Id<PKS_BC_CREATE_CHARACTER>.Value = 0x200003u;
            Id<PKS_BC_DELETE_CHARACTER>.Value = 0x200004u;
            Id<PKS_BC_TO_ZONE>.Value = 0x200010u;
            Id<PKS_CB_TO_ZONE>.Value = 0x200020u;
            Id<PKS_CB_USER_LOGIN>.Value = 0x200110u;
            Id<PKS_CB_CREATE_CHARACTER>.Value = 0x200111u;
            Id<PKS_CB_DELETE_CHARACTER>.Value = 0x200112u;
            Id<PKS_CB_CHECK_VERSION>.Value = 0x200200u;
            Id<PKS_BC_CHECK_VERSION>.Value = 0x200210u;
            Id<PKS_BC_ANNOUNCEMENT>.Value = 0x200211u;
            Id<PKS_CB_SERVER_LIST>.Value = 0x200212u;
            Id<PKS_BC_SERVER_LIST>.Value = 0x200213u;
            Id<PKS_CB_LAST_MAIN_IDS>.Value = 0x200214u;
            Id<PKS_BC_LAST_MAIN_IDS>.Value = 0x200215u;
            Id<PKS_BC_WAIT_QUEUE>.Value = 0x200216u;
        }
    }
}
