/*
 * Tells the client that a lover-related action failed: uid picks the character it concerns and
 * FailCode gives the reason from a fixed list of ten codes, 0 through 9. Both are required members
 * written under tags 1 and 2.
 */
#pragma warning disable 1591

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_LOVER_FAIL")]
    public partial class PKS_ZC_LOVER_FAIL : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_LOVER_FAIL() {}
        
        private int _uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        /// <summary>
        /// The backing field starts at 0, which is FAIL, so a message sent without setting FailCode
        /// reports the generic code.
        /// </summary>
        private PKS_ZC_LOVER_FAIL.FAILCODE _FailCode;
        [global::ProtoBuf.ProtoContract(Name=@"FAILCODE")]
        public enum FAILCODE
        {
            
            /// <summary>
            /// Each ProtoEnum Value is the number put on the wire; changing one, even while keeping
            /// its name, makes peers on the old numbering read a different reason.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=0)]
            FAIL = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NOTATEAM", Value=1)]
            NOTATEAM = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"WRONGMENBERCOUT", Value=2)]
            WRONGMENBERCOUT = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"MATERIALNOTENOUGH", Value=3)]
            MATERIALNOTENOUGH = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"TIMEOUT", Value=4)]
            TIMEOUT = 4,
            
            [global::ProtoBuf.ProtoEnum(Name=@"ONEMARRIED", Value=5)]
            ONEMARRIED = 5,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NOMARRIEDINFO", Value=6)]
            NOMARRIEDINFO = 6,
            
            [global::ProtoBuf.ProtoEnum(Name=@"LOVERMATERIALNOTENOUGH", Value=7)]
            LOVERMATERIALNOTENOUGH = 7,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NOTMEETLOVERCONDITION", Value=8)]
            NOTMEETLOVERCONDITION = 8,
            /// <summary>
            /// OTHER is the highest value at 9; a new reason needs a new unused value so existing
            /// numbers keep their meaning.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"OTHER", Value=9)]
            OTHER = 9
        }
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"FailCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_ZC_LOVER_FAIL.FAILCODE FailCode
        {
            get { return _FailCode; }
            set { _FailCode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

#pragma warning restore 1591
