/*
 * Answers an engagement request for character uid with a Result flag and an ErrorCode, three
 * required members under tags 1 to 3. Both enums default to their 0 members, SUCCESS and
 * NORMALERROR, on a new instance.
 */
#pragma warning disable 1591

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_LOVER_GET_ENGAGEMENT")]
    public partial class PKS_ZC_LOVER_GET_ENGAGEMENT : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_LOVER_GET_ENGAGEMENT() {}
        
        private int _uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        /// <summary>
        /// Result and ErrorCode are separate fields, so a failure and its code are set
        /// independently; nothing in this class ties one to the other.
        /// </summary>
        private PKS_ZC_LOVER_GET_ENGAGEMENT.RESULT _Result;
        [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
        public enum RESULT
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
            SUCCESS = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=1)]
            FAIL = 1
        }
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_ZC_LOVER_GET_ENGAGEMENT.RESULT Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
        /// <summary>
        /// ErrorCode is written on every send because it is required, so a successful reply still
        /// carries an error code, 0 unless set.
        /// </summary>
        private PKS_ZC_LOVER_GET_ENGAGEMENT.ERRORCODE _ErrorCode;
        [global::ProtoBuf.ProtoContract(Name=@"ERRORCODE")]
        public enum ERRORCODE
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"NORMALERROR", Value=0)]
            NORMALERROR = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"ANOTHERERROR", Value=1)]
            ANOTHERERROR = 1
        }
        
        /// <summary>
        /// An ErrorCode of ANOTHERERROR on tag 3 encodes as the two bytes 0x18 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ErrorCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_ZC_LOVER_GET_ENGAGEMENT.ERRORCODE ErrorCode
        {
            get { return _ErrorCode; }
            set { _ErrorCode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

#pragma warning restore 1591
