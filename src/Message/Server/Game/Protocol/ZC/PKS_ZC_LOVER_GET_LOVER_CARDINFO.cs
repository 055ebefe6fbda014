/*
 * Bundles a couple's lover-card details, made of text fields, a happiness counter and two flags,
 * into one protobuf-net message with seven required members on tags 1 to 7.
 */
#pragma warning disable 1591

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_LOVER_GET_LOVER_CARDINFO")]
    public partial class PKS_ZC_LOVER_GET_LOVER_CARDINFO : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_LOVER_GET_LOVER_CARDINFO() {}
        
        private string _weddingTime;
        /// <summary>
        /// weddingTime is text, not a timestamp type, so its format is whatever the sender writes;
        /// this class neither checks nor parses it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"weddingTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string weddingTime
        {
            get { return _weddingTime; }
            set { _weddingTime = value; }
        }
        
        private string _loverCardId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"loverCardId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string loverCardId
        {
            get { return _loverCardId; }
            set { _loverCardId = value; }
        }
        
        private int _happinessValue;
        /// <summary>
        /// happinessValue is a signed int written as a plain varint: 150 becomes 0x96 0x01 after
        /// the key 0x18, while a negative value costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"happinessValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int happinessValue
        {
            get { return _happinessValue; }
            set { _happinessValue = value; }
        }
        
        private string _jobID;
        /// <summary>
        /// jobID here and jobId in the character-info message differ only in capitalisation; the
        /// wire sees just the tag numbers, so each class keeps its own spelling.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"jobID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string jobID
        {
            get { return _jobID; }
            set { _jobID = value; }
        }
        
        private bool _isGiftBagAlreadyOpen;
        /// <summary>
        /// The two flags on tags 5 and 7 are required, so a false value is still sent rather than
        /// left out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"isGiftBagAlreadyOpen", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isGiftBagAlreadyOpen
        {
            get { return _isGiftBagAlreadyOpen; }
            set { _isGiftBagAlreadyOpen = value; }
        }
        
        /// <summary>
        /// loverName is a length-prefixed UTF-8 string on tag 6, with the key byte 0x32.
        /// </summary>
        private string _loverName;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"loverName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string loverName
        {
            get { return _loverName; }
            set { _loverName = value; }
        }
        
        private bool _canInvitation;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"canInvitation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool canInvitation
        {
            get { return _canInvitation; }
            set { _canInvitation = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

#pragma warning restore 1591
