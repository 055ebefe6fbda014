/*
 * Protobuf-net message whose only declared member is the required integer shop_type at field 1.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 获取商店
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_GET_SHOP")]
    public class PKS_CZ_GET_SHOP : global::ProtoBuf.IExtensible
    {
        private int _shop_type;
        /// <summary>
        /// The binary form identifies the member only by tag 1, so renaming the property leaves the
        /// encoded bytes unchanged, while changing the tag would not.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "shop_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shop_type
        {
            get { return _shop_type; }
            set { _shop_type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
