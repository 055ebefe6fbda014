/*
 * Protobuf-net message with a required integer shop_type at field 1 and a required boolean
 * shoudongRefresh at field 2.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 打开商店
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_OPEN_SHOP")]
    public class PKS_CZ_OPEN_SHOP : global::ProtoBuf.IExtensible
    {
        private int _shop_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "shop_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shop_type
        {
            get { return _shop_type; }
            set { _shop_type = value; }
        }

        private bool _shoudongRefresh;
        /// <summary>
        /// Required, so false is still sent as 10 00; shop_type 3 with shoudongRefresh true encodes
        /// as 08 03 10 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "shoudongRefresh", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool shoudongRefresh
        {
            get { return _shoudongRefresh; }
            set { _shoudongRefresh = value; }
        }
        /// <summary>
        /// Created lazily by the accessor below, which lets fields not declared in this class
        /// round-trip unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
