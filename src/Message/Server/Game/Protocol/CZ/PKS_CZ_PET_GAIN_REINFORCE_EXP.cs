/*
 * Protobuf-net message with a required ulong Uid at field 1 and a repeated ulong list PetUids at
 * field 2.
 */
using System;
using System.Collections.Generic;

namespace Message.Server.Game.Protocol.CZ
{
	// 获取精灵强化经验
	[System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_PET_GAIN_REINFORCE_EXP")]
    public class PKS_CZ_PET_GAIN_REINFORCE_EXP : global::ProtoBuf.IExtensible
    {

        private ulong _Uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong Uid
        {
            get { return _Uid; }
            set { _Uid = value; }
        }

        /// <summary>
        /// Getter-only list that protobuf-net fills during decoding; elements are written unpacked,
        /// so Uid 1 with PetUids {2, 3} gives 08 01 10 02 10 03, and an empty list adds nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ulong> _PetUids = new global::System.Collections.Generic.List<ulong>();
        [global::ProtoBuf.ProtoMember(2, Name = "PetUids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<ulong> PetUids
        {
            get { return _PetUids; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
