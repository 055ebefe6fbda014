/*
 * Describes one character in a lover pairing for the client as a protobuf-net message with six
 * required members on tags 1 to 6. protobuf-net creates the object with the parameterless
 * constructor and then assigns each property as its tag arrives, so the setters are plain stores
 * with no checks.
 */
#pragma warning disable 1591

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_LOVER_CHAR_INFO")]
    public partial class PKS_ZC_LOVER_CHAR_INFO : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_LOVER_CHAR_INFO() {}
        
        private int _uid;
        /// <summary>
        /// Tag numbers, not property names, identify fields on the wire; renumbering uid or
        /// loverUid breaks exchange with any peer that uses the old numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        
        private int _loverUid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"loverUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int loverUid
        {
            get { return _loverUid; }
            set { _loverUid = value; }
        }
        
        private string _charName;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"charName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string charName
        {
            get { return _charName; }
            set { _charName = value; }
        }
        
        /// <summary>
        /// jobId travels as a length-prefixed string, not a number, so the receiver gets the text
        /// exactly as the sender set it.
        /// </summary>
        private string _jobId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"jobId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string jobId
        {
            get { return _jobId; }
            set { _jobId = value; }
        }
        
        private int _charLevel;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"charLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int charLevel
        {
            get { return _charLevel; }
            set { _charLevel = value; }
        }
        
        private bool _isOnline;
        /// <summary>
        /// A bool goes out as a varint: isOnline true on tag 6 is the two bytes 0x30 0x01, and
        /// false is still written as 0x30 0x00 because the member is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"isOnline", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isOnline
        {
            get { return _isOnline; }
            set { _isOnline = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

#pragma warning restore 1591
