/*
 * Protobuf-net message with one required unsigned 64-bit Uid at field 1, plus an extension slot
 * for undeclared fields.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 精灵转生
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_PET_REINCARNATION")]
    public class PKS_CZ_PET_REINCARNATION : global::ProtoBuf.IExtensible
    {

        private ulong _Uid;
        /// <summary>
        /// For ulong, TwosComplement is an ordinary unsigned varint; Uid = 1 encodes as 08 01.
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
