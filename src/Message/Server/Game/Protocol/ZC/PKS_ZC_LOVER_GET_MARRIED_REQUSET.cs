/*
 * Returns the result of a marriage request together with a name and a wedding time, three required
 * members on tags 1 to 3 handled by protobuf-net.
 */
#pragma warning disable 1591

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_LOVER_GET_MARRIED_REQUSET")]
    public partial class PKS_ZC_LOVER_GET_MARRIED_REQUSET : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_LOVER_GET_MARRIED_REQUSET() {}
        
        /// <summary>
        /// RESULT starts at 1, so the 0 a new instance holds matches no named member; Result needs
        /// to be set for the value to name an outcome.
        /// </summary>
        private PKS_ZC_LOVER_GET_MARRIED_REQUSET.RESULT _Result;
        [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
        public enum RESULT
        {
            
            /// <summary>
            /// SUCCESS is 1 here but 0 in the other success/fail replies, so code that compares raw
            /// numbers across messages gets different meanings.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
            SUCCESS = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"MATERIALNOTENOUGH", Value=2)]
            MATERIALNOTENOUGH = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"INDUNGEON", Value=3)]
            INDUNGEON = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NOTATEAM", Value=4)]
            NOTATEAM = 4
        }
        
        /// <summary>
        /// The enum travels as its numeric value, so INDUNGEON on tag 1 is the bytes 0x08 0x03.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_ZC_LOVER_GET_MARRIED_REQUSET.RESULT Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
        
        private string _name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        
        private string _weddingTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"weddingTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string weddingTime
        {
            get { return _weddingTime; }
            set { _weddingTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

#pragma warning restore 1591
