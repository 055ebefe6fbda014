/*
 * Protobuf-net message with a single required integer InstanceId at field 1, besides any preserved
 * unknown fields.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 卡片交易
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_CARD_DEAL")]
    public class PKS_CZ_CARD_DEAL : global::ProtoBuf.IExtensible
    {
        private int _InstanceId;
        /// <summary>
        /// Because the member is required, a default InstanceId of 0 is still emitted as 08 00
        /// instead of being skipped.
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
