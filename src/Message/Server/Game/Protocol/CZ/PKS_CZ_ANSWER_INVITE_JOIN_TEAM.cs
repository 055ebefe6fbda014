/*
 * Protobuf-net message pairing an integer captainUid (field 1) with a boolean agree (field 2).
 * Both members are required, so each encoded message contains both keys even when the values are
 * zero or false.
 */
using System;
using ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
    [Serializable]
    [ProtoContract(Name = "PKS_CZ_ANSWER_INVITE_JOIN_TEAM")]
    public class PKS_CZ_ANSWER_INVITE_JOIN_TEAM : IExtensible
    {
        private int _captainUid;
        [ProtoMember(1, IsRequired = true, Name = "captainUid", DataFormat = DataFormat.TwosComplement)]
        public int captainUid
        {
            get { return _captainUid; }
            set { _captainUid = value; }
        }

        private bool _agree;
        /// <summary>
        /// A bool in Default format is a varint 0 or 1 under key 0x10, so agree = true adds 10 01.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "agree", DataFormat = DataFormat.Default)]
        public bool agree
        {
            get { return _agree; }
            set { _agree = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
