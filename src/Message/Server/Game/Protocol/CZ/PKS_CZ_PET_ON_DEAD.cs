/*
 * Protobuf-net message carrying a single required unsigned 64-bit Uid at field 1.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
	// 精灵死亡
	[System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_PET_ON_DEAD")]
    public class PKS_CZ_PET_ON_DEAD : global::ProtoBuf.IExtensible
    {

        private ulong _Uid;
        /// <summary>
        /// Unsigned varint under key 08; Uid = 130 encodes as 08 82 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong Uid
        {
            get { return _Uid; }
            set { _Uid = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
