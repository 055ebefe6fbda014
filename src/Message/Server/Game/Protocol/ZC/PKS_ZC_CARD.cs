/*
 * Describes one card record as a protobuf-net message: five scalar fields written as varints under
 * tags 1 to 5, plus a repeated list of PKS_ZC_PROPERTY entries under tag 6. The serializer reads
 * and writes through the public properties and fills the read-only list in place on
 * deserialization. Any field number it does not recognise is kept in the extension object, so it
 * survives a round trip.
 */
namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_CARD")]
    public class PKS_ZC_CARD : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_CARD() {}

        private int _uid;
        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it is 0. The key byte is
        /// (1&lt;&lt;3)|0 = 0x08, and a uid of 300 follows as the two varint bytes 0xAC 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        private int _type_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"type_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type_id
        {
            get { return _type_id; }
            set { _type_id = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _equip_index;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"equip_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int equip_index
        {
            get { return _equip_index; }
            set { _equip_index = value; }
        }

        private uint _exp;
        /// <summary>
        /// exp is unsigned, so TwosComplement here is a plain varint covering 0 to 4294967295; the
        /// largest value takes five bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        /// <summary>
        /// The list has no setter, so deserialization appends into this instance rather than
        /// replacing it. An empty list writes nothing for tag 6.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PKS_ZC_PROPERTY> _unique_properties = new global::System.Collections.Generic.List<PKS_ZC_PROPERTY>();
        [global::ProtoBuf.ProtoMember(6, Name = @"unique_properties", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PKS_ZC_PROPERTY> unique_properties
        {
            get { return _unique_properties; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
