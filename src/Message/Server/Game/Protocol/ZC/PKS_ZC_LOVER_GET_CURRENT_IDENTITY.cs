/*
 * Sends the identities of a pair of characters: members ending in 1 describe one side and members
 * ending in 2 the other, with a separate Uid on tag 7 after both. All seven members are required,
 * so integer fields are written even when they are 0.
 */
#pragma warning disable 1591

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_LOVER_GET_CURRENT_IDENTITY")]
    public partial class PKS_ZC_LOVER_GET_CURRENT_IDENTITY : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_LOVER_GET_CURRENT_IDENTITY() {}
        
        /// <summary>
        /// The pair is spread across tags 1 to 6 in the order Uid1, Name1, Uid2, Name2, Sex1, Sex2,
        /// so the tag order doesn't follow the grouping by side.
        /// </summary>
        private int _Uid1;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Uid1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Uid1
        {
            get { return _Uid1; }
            set { _Uid1 = value; }
        }
        
        private string _Name1;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name1
        {
            get { return _Name1; }
            set { _Name1 = value; }
        }
        
        private int _Uid2;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Uid2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Uid2
        {
            get { return _Uid2; }
            set { _Uid2 = value; }
        }
        
        private string _Name2;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Name2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name2
        {
            get { return _Name2; }
            set { _Name2 = value; }
        }
        
        /// <summary>
        /// Sex1 and Sex2 are strings, not enums, so this class enforces no set of allowed values;
        /// the receiver gets whatever text was assigned.
        /// </summary>
        private string _Sex1;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Sex1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Sex1
        {
            get { return _Sex1; }
            set { _Sex1 = value; }
        }
        
        private string _Sex2;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Sex2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Sex2
        {
            get { return _Sex2; }
            set { _Sex2 = value; }
        }
        
        private int _Uid;
        /// <summary>
        /// Uid sits on tag 7 and is kept apart from Uid1 and Uid2; its wire key is the single byte
        /// 0x38.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Uid
        {
            get { return _Uid; }
            set { _Uid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

#pragma warning restore 1591
