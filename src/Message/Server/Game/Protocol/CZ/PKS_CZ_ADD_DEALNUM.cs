/*
 * Protobuf-net message whose only declared payload is the integer InstanceId at field 1, with an
 * extension slot for undeclared fields.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 增值交易次数
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_ADD_DEALNUM")]
    public class PKS_CZ_ADD_DEALNUM : global::ProtoBuf.IExtensible
    {
        private int _InstanceId;
        /// <summary>
        /// TwosComplement here is a plain varint: 300 encodes as 08 AC 02, while any negative id
        /// costs ten bytes after the key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "InstanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int InstanceId
        {
            get { return _InstanceId; }
            set { _InstanceId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
