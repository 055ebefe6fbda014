/*
 * Protobuf-net message with one required integer, TypeId, at field 1, plus an extension slot for
 * undeclared fields.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 精灵坐骑
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_PET_MOUNTS")]
    public class PKS_CZ_PET_MOUNTS : global::ProtoBuf.IExtensible
    {
        private int _TypeId;
        /// <summary>
        /// Encoded as key 08 and a varint; TypeId = 3 gives 08 03, and a negative value takes ten
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "TypeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int TypeId
        {
            get { return _TypeId; }
            set { _TypeId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
