/*
 * Sends wedding times packed into one required string under tag 1, with no list type; any
 * splitting into separate times happens outside this class.
 */
#pragma warning disable 1591

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_LOVER_GET_WEDDINGTIMES")]
    public partial class PKS_ZC_LOVER_GET_WEDDINGTIMES : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_LOVER_GET_WEDDINGTIMES() {}
        
        private string _weddingTimes;
        /// <summary>
        /// A length-prefixed string: the key byte 0x0A precedes its UTF-8 byte count and then the
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"weddingTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string weddingTimes
        {
            get { return _weddingTimes; }
            set { _weddingTimes = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

#pragma warning restore 1591
