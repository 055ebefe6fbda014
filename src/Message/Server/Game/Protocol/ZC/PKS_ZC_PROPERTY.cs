/*
 * Holds one string key paired with an int value as a protobuf-net message. It is the element type
 * of PKS_ZC_CARD.unique_properties.
 */
namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_PROPERTY")]
    public class PKS_ZC_PROPERTY : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_PROPERTY() {}
        
        private string _key;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }
        private int _value;
        /// <summary>
        /// The value is a TwosComplement varint, so 0 to 127 take one byte and any negative value
        /// takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
