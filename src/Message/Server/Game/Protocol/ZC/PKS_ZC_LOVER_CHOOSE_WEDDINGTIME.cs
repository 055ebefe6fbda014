/*
 * Returns the outcome of choosing a wedding time as one enum field, serialized by protobuf-net
 * under tag 1.
 */
#pragma warning disable 1591

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_LOVER_CHOOSE_WEDDINGTIME")]
    public partial class PKS_ZC_LOVER_CHOOSE_WEDDINGTIME : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_LOVER_CHOOSE_WEDDINGTIME() {}
        
        private PKS_ZC_LOVER_CHOOSE_WEDDINGTIME.RESULT _Result;
        [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
        public enum RESULT
        {
            
            /// <summary>
            /// SUCCESS is 0, so a freshly constructed message reads as success until Result is set;
            /// the gift-bag reply numbers its FAIL and SUCCESS the other way round.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
            SUCCESS = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=1)]
            FAIL = 1
        }
        
        /// <summary>
        /// The enum goes on the wire as its ProtoEnum value, so FAIL is sent as the varint 1 after
        /// the key byte 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_ZC_LOVER_CHOOSE_WEDDINGTIME.RESULT Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

#pragma warning restore 1591
