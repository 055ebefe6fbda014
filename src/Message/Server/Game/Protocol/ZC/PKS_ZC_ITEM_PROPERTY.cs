/*
 * Holds one key and value pair, both strings, as a protobuf-net message in which both fields are
 * required.
 */
namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_ITEM_PROPERTY")]
    public class PKS_ZC_ITEM_PROPERTY : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_ITEM_PROPERTY() {}
        
        private string _key;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }
        private string _value;
        /// <summary>
        /// Unlike PKS_ZC_PROPERTY, whose value is an int, the value here is text, so any numeric
        /// value has to be formatted and parsed by the code on each side.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
