/*
 * Protobuf-net message holding one required integer, Id, as field 1, plus an extension slot for
 * undeclared fields.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 购买赠送商店物品
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_BUY_GIFT_SHOP")]
    public class PKS_CZ_BUY_GIFT_SHOP : global::ProtoBuf.IExtensible
    {
        private int _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        /// <summary>
        /// Set only through Extensible.GetExtensionObject below; it stays null until an extension
        /// object is requested with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
