/*
 * Describes one item as a protobuf-net message with seven required fields. Five ints and a ulong
 * uid are written as varints, and a PKS_ZC_ITEM_STRENGTHEN message is nested inside. It is the
 * element type of item lists in other messages here and is also embedded directly in
 * PKS_ZC_ITEM_COMBIN.
 */
namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_ITEM")]
    public class PKS_ZC_ITEM : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_ITEM() {}
        
        private ulong _uid;
        /// <summary>
        /// As a ulong varint, the uid uses one byte per seven bits. Values up to 127 take one byte
        /// and the full 64-bit range takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private int _type_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type_id
        {
            get { return _type_id; }
            set { _type_id = value; }
        }
        private int _owner_uid;
        /// <summary>
        /// owner_uid is a 32-bit signed int while uid is 64-bit unsigned, so values move between
        /// them only within the int range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"owner_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int owner_uid
        {
            get { return _owner_uid; }
            set { _owner_uid = value; }
        }
        private int _equip_index;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"equip_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int equip_index
        {
            get { return _equip_index; }
            set { _equip_index = value; }
        }
        private int _pileNum;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"pileNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pileNum
        {
            get { return _pileNum; }
            set { _pileNum = value; }
        }
        private PKS_ZC_ITEM_STRENGTHEN _Strengthen;
        /// <summary>
        /// The nested message is required, so its key and length are written with every item, and
        /// its own required fields are serialized inside it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Strengthen", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_ITEM_STRENGTHEN Strengthen
        {
            get { return _Strengthen; }
            set { _Strengthen = value; }
        }
        private int _generateTime;
        /// <summary>
        /// generateTime is a 32-bit signed int, so no value above 2147483647 fits in it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"generateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int generateTime
        {
            get { return _generateTime; }
            set { _generateTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
