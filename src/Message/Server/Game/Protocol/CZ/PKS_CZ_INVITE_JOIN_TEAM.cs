/*
 * Protobuf-net message with one required integer, inviteUid, as field 1, plus an extension object
 * that keeps undeclared fields.
 */
using System;
using ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
    [Serializable]
    [ProtoContract(Name = "PKS_CZ_INVITE_JOIN_TEAM")]
    public class PKS_CZ_INVITE_JOIN_TEAM : IExtensible
    {
        private int _inviteUid;
        /// <summary>
        /// Encoded as key 08 followed by a varint; inviteUid = 1 gives 08 01.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "inviteUid", DataFormat = DataFormat.TwosComplement)]
        public int inviteUid
        {
            get { return _inviteUid; }
            set { _inviteUid = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
