/*
 * Relays the answer to a marriage proposal: a Result enum with five outcomes plus a name and a
 * wedding time, all required, on tags 1 to 3. The tag layout matches the request message, but the
 * enum values differ.
 */
#pragma warning disable 1591

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_LOVER_GET_MARRIED_ANSWER")]
    public partial class PKS_ZC_LOVER_GET_MARRIED_ANSWER : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_LOVER_GET_MARRIED_ANSWER() {}
        
        /// <summary>
        /// AGREE is 0, so a new instance reads as an agreement until Result is set.
        /// </summary>
        private PKS_ZC_LOVER_GET_MARRIED_ANSWER.RESULT _Result;
        [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
        public enum RESULT
        {
            
            /// <summary>
            /// Values 2 to 4 carry the same numbers and names as the request message's RESULT, but
            /// here 0 and 1 are AGREE and REFUSE, so the two enums can't be swapped by value alone.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"AGREE", Value=0)]
            AGREE = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"REFUSE", Value=1)]
            REFUSE = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"MATERIALNOTENOUGH", Value=2)]
            MATERIALNOTENOUGH = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"INDUNGEON", Value=3)]
            INDUNGEON = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NOTATEAM", Value=4)]
            NOTATEAM = 4
        }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_ZC_LOVER_GET_MARRIED_ANSWER.RESULT Result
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
        
        /// <summary>
        /// weddingTime is a free-form string; no format is checked here.
        /// </summary>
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
