/*
 * Protobuf-net message with one required unsigned 64-bit Uid at field 1.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 精灵激活
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_PET_ACTIVATION")]
    public class PKS_CZ_PET_ACTIVATION : global::ProtoBuf.IExtensible
    {

        private ulong _Uid;
        /// <summary>
        /// For ulong, TwosComplement is a plain unsigned varint, so small uids are short while
        /// values at or above 2^63 take ten bytes.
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
