/*
 * Reports whether a lover gift bag was obtained, as one required enum under tag 1.
 */
#pragma warning disable 1591

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_LOVER_GET_GIFTBAG")]
    public partial class PKS_ZC_LOVER_GET_GIFTBAG : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_LOVER_GET_GIFTBAG() {}
        
        /// <summary>
        /// Unlike the other success/fail replies here, FAIL is 0 and SUCCESS is 1, so a new
        /// instance reads FAIL and a success needs result set explicitly.
        /// </summary>
        private PKS_ZC_LOVER_GET_GIFTBAG.Result _result;
        /// <summary>
        /// The nested enum is named Result while the property is result, so inside this class the
        /// capitalised name means the type.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Result")]
        public enum Result
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=0)]
            FAIL = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
            SUCCESS = 1
        }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_ZC_LOVER_GET_GIFTBAG.Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

#pragma warning restore 1591
