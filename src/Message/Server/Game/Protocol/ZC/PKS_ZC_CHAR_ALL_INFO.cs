/*
 * Carries the full state of one character as a single protobuf-net message. It holds scalar
 * identity and stat fields, repeated lists of items, pets, skills and mounts, a nested
 * mount-strengthen message and four totem values. Every scalar and the nested message are marked
 * required, so each is written on every serialization even at its default, while the lists are
 * written only when non-empty. Field numbers run 1 to 16 and then 24 to 30, and a field arriving
 * under any undeclared number lands in the extension object rather than being dropped. The nested
 * SKILL_INFO type defines the entries of skillList.
 */
namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_CHAR_ALL_INFO")]
    public class PKS_ZC_CHAR_ALL_INFO : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_CHAR_ALL_INFO() {}
        
        private int _characterUid;
        /// <summary>
        /// Only the number 1 travels on the wire; the Name string is used when protobuf-net
        /// generates a .proto schema. Renaming the property therefore keeps the wire format, but
        /// renumbering it breaks every reader of this message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"characterUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int characterUid
        {
            get { return _characterUid; }
            set { _characterUid = value; }
        }
        private string _name;
        /// <summary>
        /// Strings use the default length-delimited format: key byte (2&lt;&lt;3)|2 = 0x12, then a
        /// varint byte count, then the UTF-8 bytes. A name of "abc" therefore costs five bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private string _jobId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"jobId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string jobId
        {
            get { return _jobId; }
            set { _jobId = value; }
        }
        private int _power;
        /// <summary>
        /// power, like the other int fields here, is a TwosComplement varint. A negative value such
        /// as -1 takes ten bytes where 1 takes one, but negatives are still accepted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int power
        {
            get { return _power; }
            set { _power = value; }
        }
        private int _dummyBLWeapon;
        /// <summary>
        /// Tags 6 to 10 are five independent required ints. Each costs one key byte plus its
        /// varint, so all five at 0 still add ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"dummyBLWeapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dummyBLWeapon
        {
            get { return _dummyBLWeapon; }
            set { _dummyBLWeapon = value; }
        }
        private int _dummyHeadTop;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"dummyHeadTop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dummyHeadTop
        {
            get { return _dummyHeadTop; }
            set { _dummyHeadTop = value; }
        }
        private int _dummyHeadMiddle;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"dummyHeadMiddle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dummyHeadMiddle
        {
            get { return _dummyHeadMiddle; }
            set { _dummyHeadMiddle = value; }
        }
        private int _dummyMount;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"dummyMount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dummyMount
        {
            get { return _dummyMount; }
            set { _dummyMount = value; }
        }
        private int _dummyRoot;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"dummyRoot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dummyRoot
        {
            get { return _dummyRoot; }
            set { _dummyRoot = value; }
        }
        private string _lastLoginTime;
        /// <summary>
        /// lastLoginTime is carried as text, not as a numeric timestamp, so any parsing or
        /// formatting is left to the code that fills or reads it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"lastLoginTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string lastLoginTime
        {
            get { return _lastLoginTime; }
            set { _lastLoginTime = value; }
        }
        /// <summary>
        /// equipList reuses the PKS_ZC_ITEM contract that other messages in this namespace also
        /// send, so a change to that type changes this message too. Each element is its own
        /// length-delimited tag-12 record.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PKS_ZC_ITEM> _equipList = new global::System.Collections.Generic.List<PKS_ZC_ITEM>();
        [global::ProtoBuf.ProtoMember(12, Name=@"equipList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PKS_ZC_ITEM> equipList
        {
            get { return _equipList; }
        }
        private readonly global::System.Collections.Generic.List<PKS_ZC_PET> _petList = new global::System.Collections.Generic.List<PKS_ZC_PET>();
        [global::ProtoBuf.ProtoMember(13, Name=@"petList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PKS_ZC_PET> petList
        {
            get { return _petList; }
        }
        /// <summary>
        /// skillList holds entries of the nested SKILL_INFO type below, not the PKS_ZC_SKILL_EW
        /// type that PKS_ZC_ENTER_WORLD lists.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SKILL_INFO> _skillList = new global::System.Collections.Generic.List<SKILL_INFO>();
        [global::ProtoBuf.ProtoMember(14, Name=@"skillList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SKILL_INFO> skillList
        {
            get { return _skillList; }
        }
    
        private int _prestige;
        /// <summary>
        /// Tag 15 is the largest number whose key still fits in one byte: (15&lt;&lt;3)|0 = 120.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"prestige", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int prestige
        {
            get { return _prestige; }
            set { _prestige = value; }
        }
        private PKS_ZC_PET_MOUNTS_STRENGTHEN _MountStregthen;
        /// <summary>
        /// From tag 16 on, the key needs two varint bytes, because (16&lt;&lt;3)|2 = 130 exceeds
        /// 127. The nested message follows that key as a length-delimited record.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"MountStregthen", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_PET_MOUNTS_STRENGTHEN MountStregthen
        {
            get { return _MountStregthen; }
            set { _MountStregthen = value; }
        }
        private string _FamilyPractice;
        /// <summary>
        /// The numbering jumps from 16 to 24 here. Numbers 17 to 23 are not declared in this class,
        /// so data sent under them is treated as unknown and kept in the extension object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"FamilyPractice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string FamilyPractice
        {
            get { return _FamilyPractice; }
            set { _FamilyPractice = value; }
        }

        private readonly global::System.Collections.Generic.List<PKS_ZC_MOUNT_PET> _MountsList = new global::System.Collections.Generic.List<PKS_ZC_MOUNT_PET>();
        /// <summary>
        /// MountsList takes tag 25, after FamilyPractice at 24. Like the other lists, it is read
        /// into the existing instance because it has no setter.
        /// </summary>
        [global::ProtoBuf.ProtoMember(25, Name=@"MountsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PKS_ZC_MOUNT_PET> MountsList
        {
            get { return _MountsList; }
        }

        private int _Camp;
        /// <summary>
        /// Camp and the four Totem fields take tags 26 to 30, each a required varint int, so all
        /// five are written even when they are 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"Camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Camp
        {
            get { return _Camp; }
            set { _Camp = value; }
        }
        private int _Totem1;
        [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"Totem1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Totem1
        {
            get { return _Totem1; }
            set { _Totem1 = value; }
        }
        private int _Totem2;
        [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"Totem2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Totem2
        {
            get { return _Totem2; }
            set { _Totem2 = value; }
        }
        private int _Totem3;
        [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"Totem3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Totem3
        {
            get { return _Totem3; }
            set { _Totem3 = value; }
        }
        private int _Totem4;
        [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"Totem4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Totem4
        {
            get { return _Totem4; }
            set { _Totem4 = value; }
        }

        /// <summary>
        /// A nested contract whose field numbers 1 and 2 are its own and do not clash with the
        /// outer tags 1 and 2. Each skillList entry is serialized as one such sub-message.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SKILL_INFO")]
        public class SKILL_INFO : global::ProtoBuf.IExtensible
        {
            public SKILL_INFO() {}
            
            private int _skillId;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int skillId
            {
                get { return _skillId; }
                set { _skillId = value; }
            }
            private int _skillLevel;
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skillLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int skillLevel
            {
                get { return _skillLevel; }
                set { _skillLevel = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    
        /// <summary>
        /// Holds fields whose numbers this class does not declare so they are written back out on
        /// re-serialization. Extensible.GetExtensionObject creates the holder lazily, only when
        /// createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
