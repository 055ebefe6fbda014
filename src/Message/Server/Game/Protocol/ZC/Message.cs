/*
 * Plain data classes that protobuf-net turns into protocol-buffer bytes and back; none holds logic
 * beyond storing fields. Each class pairs private backing fields with properties whose ProtoMember
 * tag, required flag and DataFormat decide how a value is written, so the tag numbers and formats,
 * not property names or source order, decide whether a peer can read the bytes. Every class
 * implements IExtensible and keeps one extension object, so fields with tags it does not declare
 * are kept through a read and written out again. Some classes embed other contracts, such as
 * PKS_ZC_ITEM, PKS_ZC_BAPTIZE_NatureGrade and the nested MOVE_INFO, as length-prefixed
 * sub-messages.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Message.Server.Game.Protocol.ZC
{
    /// <summary>
    /// 技能加点
    /// </summary>
    [ProtoContract(Name = "PKS_ZC_SKILLLV_EW")]
    [Serializable]
    public class PKS_ZC_SKILLLV_EW : IExtensible
    {
        #region Private Fields

        /// <summary>
        /// Backing field for tag 1. It starts at 0, and because the member is required, 0 is still
        /// written to the wire rather than left out.
        /// </summary>
        private int _skill_level;
        /// <summary>
        /// Holds any fields read from the stream whose tags this class does not declare. It stays
        /// null until protobuf-net asks for it with createIfMissing set, so a message with no
        /// unknown fields never allocates one.
        /// </summary>
        private IExtension extensionObject;

        #endregion

        #region Public Properties
        /// <summary>
        /// Tag 1 is a plain varint. The key byte is (1 &lt;&lt; 3) | 0 = 0x08, and a value of 300
        /// follows as 0xAC 0x02. TwosComplement sign-extends negative numbers to 64 bits, so any
        /// negative level takes ten bytes, unlike ZigZag.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"skill_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skill_level
        {
            get { return _skill_level; }
            set { _skill_level = value; }
        }
        #endregion Public Properties

        /// <summary>
        /// Explicit interface implementation, so the method is reachable only through IExtensible.
        /// Extensible.GetExtensionObject takes the field by ref so it can create and store the
        /// extension on first demand and hand back that same object on later calls. With
        /// createIfMissing false it can return null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// 装备洗练信息
    /// </summary>
    [ProtoContract(Name = "PKS_ZC_ITEM_STRENGTHEN")]
    [Serializable]
    public class PKS_ZC_ITEM_STRENGTHEN : IExtensible
    {
        #region Private Fields

        /// <summary>
        /// Both levels are required tags 1 and 2, so they are written even when they are 0.
        /// </summary>
        private int _StrengthenLevel;
        private int _StarLevel;
        private IExtension extensionObject;
        /// <summary>
        /// Repeated fields are readonly and created up front, so the getters never return null and
        /// protobuf-net adds into the existing list while reading instead of replacing it. Callers
        /// change the contents through Add or Clear, since there is no setter.
        /// </summary>
        private readonly List<int> _Mosaics = new List<int>();
        private readonly List<int> _VipMosaics = new List<int>();
        private readonly List<PKS_ZC_BAPTIZE_NatureGrade> _baptizes = new List<PKS_ZC_BAPTIZE_NatureGrade>();

        #endregion

        #region Public Properties

        [ProtoMember(1, IsRequired = true, Name = @"StrengthenLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int StrengthenLevel
        {
            get { return _StrengthenLevel; }
            set { _StrengthenLevel = value; }
        }
        [ProtoMember(2, IsRequired = true, Name = @"StarLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int StarLevel
        {
            get { return _StarLevel; }
            set { _StarLevel = value; }
        }
        /// <summary>
        /// No IsRequired and no IsPacked: an empty list writes nothing, and each element gets its
        /// own key. The values 1, 2, 3 go out as 0x18 0x01 0x18 0x02 0x18 0x03, where the key is (3
        /// &lt;&lt; 3) | 0 = 0x18.
        /// </summary>
        [ProtoMember(3, Name = @"Mosaics", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> Mosaics
        {
            get { return _Mosaics; }
        }
        /// <summary>
        /// Same encoding as Mosaics but under tag 4, key 0x20. The two lists are independent, and
        /// nothing here makes their lengths match.
        /// </summary>
        [ProtoMember(4, Name = @"VipMosaics", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> VipMosaics
        {
            get { return _VipMosaics; }
        }
        /// <summary>
        /// Tag 13 follows tag 4. Field numbers need not be contiguous, and the number is what the
        /// peer matches, so renumbering it breaks reading. Each element is a nested message,
        /// written length-prefixed after the key (13 &lt;&lt; 3) | 2 = 0x6A.
        /// </summary>
        [ProtoMember(13, Name = @"baptizes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PKS_ZC_BAPTIZE_NatureGrade> baptizes
        { get { return _baptizes; } }

        #endregion

        /// <summary>
        /// Unknown tags stored in the extension object are written back out when this message is
        /// serialized again. A process that reads and resends it therefore keeps fields it does not
        /// declare.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    #region 转职
    [ProtoContract(Name = "PKS_CC_CHANGEJOB")]
    [Serializable]
    public class PKS_CC_CHANGEJOB : IExtensible
    {
        #region enums

        /// <summary>
        /// The nested enum carries its own contract name. Each ProtoEnum Value is the number sent
        /// on the wire, so reordering members changes nothing, but changing a Value changes what
        /// the peer reads.
        /// </summary>
        [ProtoContract(Name = "ResultType")]
        public enum ResultType
        {
            /// <summary>
            /// Success is 0, which is also the default of _result, so a freshly built instance
            /// reports Success until result is set.
            /// </summary>
            [ProtoEnum(Name = "Success", Value = 0)]
            Success = 0,
            [ProtoEnum(Name = "SystemError", Value = 1)]
            SystemError = 1,
            [ProtoEnum(Name = "JobError", Value = 2)]
            JobError = 2,
            [ProtoEnum(Name = "SexError", Value = 3)]
            SexError = 3,
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// The job is held as text rather than a number and travels as a length-prefixed UTF-8
        /// string.
        /// </summary>
        private string _job;
        private int _sex;
        private ResultType _result;
        private IExtension extensionObject;

        #endregion

        #region Public Properties

        /// <summary>
        /// Key (1 &lt;&lt; 3) | 2 = 0x0A, then the byte length of the string, then its bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"job", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string job
        {
            get { return _job; }
            set { _job = value; }
        }
        /// <summary>
        /// sex is a plain int, not an enum, so nothing here limits which values it may hold.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        /// <summary>
        /// The enum goes out as the varint of its Value: SexError is key 0x18 followed by 0x03.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ResultType result
        {
            get { return _result; }
            set { _result = value; }
        }

        #endregion

        /// <summary>
        /// Same lazy extension lookup as the other contracts; each instance owns its own extension
        /// object.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    #endregion

    #region 装备熔炼
    [ProtoContract(Name = "PKS_ZC_ITEM_FORGE")]
    [Serializable]
    public class PKS_ZC_ITEM_FORGE : IExtensible
    {
        #region enums

        /// <summary>
        /// This RESULT is a separate type from PKS_ZC_ITEM_CONVERSION.RESULT even though the names
        /// and values match, so moving a value between them needs a cast.
        /// </summary>
        [ProtoContract(Name = "RESULT")]
        public enum RESULT
        {
            [ProtoEnum(Name = "SUCCESS", Value = 0)]
            SUCCESS = 0,
            [ProtoEnum(Name = "FAIL", Value = 1)]
            FAIL = 1,
            [ProtoEnum(Name = "CHECKSUCCESS", Value = 2)]
            CHECKSUCCESS = 2,
            [ProtoEnum(Name = "CHECKFAIL", Value = 3)]
            CHECKFAIL = 3,
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Reference to a nested item message; it is null on a new instance until it is assigned or
        /// read.
        /// </summary>
        private PKS_ZC_ITEM _item;
        /// <summary>
        /// Defaults to SUCCESS (0) until it is set or read.
        /// </summary>
        private RESULT _result;
        private IExtension extensionObject;

        #endregion

        #region Public Properties

        /// <summary>
        /// The item is embedded as a sub-message: key 0x0A, then its encoded length, then its own
        /// fields.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_ITEM item
        {
            get { return _item; }
            set { _item = value; }
        }
        /// <summary>
        /// Written as key 0x10 followed by the enum Value, so CHECKFAIL becomes 0x10 0x03.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RESULT result
        {
            get { return _result; }
            set { _result = value; }
        }

        #endregion

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    #endregion
    #region 装备转化
    /// <summary>
    /// Same layout as PKS_ZC_ITEM_FORGE, tag for tag and format for format. Bytes of one therefore
    /// also parse as the other, and only the type the reader picks decides which is meant.
    /// </summary>
    [ProtoContract(Name = "PKS_ZC_ITEM_CONVERSION")]
    [Serializable]
    public class PKS_ZC_ITEM_CONVERSION : IExtensible
    {
        #region enums

        [ProtoContract(Name = "RESULT")]
        public enum RESULT
        {
            [ProtoEnum(Name = "SUCCESS", Value = 0)]
            SUCCESS = 0,
            [ProtoEnum(Name = "FAIL", Value = 1)]
            FAIL = 1,
            [ProtoEnum(Name = "CHECKSUCCESS", Value = 2)]
            CHECKSUCCESS = 2,
            [ProtoEnum(Name = "CHECKFAIL", Value = 3)]
            CHECKFAIL = 3,
        }

        #endregion

        #region Private Fields

        private PKS_ZC_ITEM _item;
        /// <summary>
        /// Defaults to SUCCESS (0), the first RESULT member.
        /// </summary>
        private RESULT _result;
        private IExtension extensionObject;

        #endregion

        #region Public Properties

        [ProtoMember(1, IsRequired = true, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_ITEM item
        {
            get { return _item; }
            set { _item = value; }
        }
        [ProtoMember(2, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RESULT result
        {
            get { return _result; }
            set { _result = value; }
        }

        #endregion Public Properties

        /// <summary>
        /// Extension handling matches the forge message. No state is shared between the two
        /// classes.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    #endregion

    #region 角色换装用到的协议
    /// <summary>
    /// Carries a subset of the fields of PKS_ZC_CHARACTER_INFO under different tags; for example,
    /// dummyHead is tag 9 here and tag 13 there. The two classes cannot be read as each other.
    /// </summary>
    [ProtoContract(Name = "PKS_ZC_CHAR_SIMPLE_INFO")]
    [Serializable]
    public class PKS_ZC_CHAR_SIMPLE_INFO : IExtensible
    {
        #region Private Fields

        private int _uid;
        private int _id;
        private string _name;
        private string _jobID;
        private int _level;
        /// <summary>
        /// Positions are floats. With FixedSize each takes exactly four bytes after its key; posX
        /// uses (6 &lt;&lt; 3) | 5 = 0x35.
        /// </summary>
        private float _posX;
        private float _posY;
        /// <summary>
        /// The angle is an int, so a fractional angle cannot be carried.
        /// </summary>
        private int _angle;

        private int _dummyHead;
        private int _dummyHeadTop;
        private int _dummyHeadMiddle;

        private int _dummyBLWeapon;
        private int _dummyMount;
        private int _dummyRoot;

        /// <summary>
        /// hp and maxHp are separate required ints; nothing in this class keeps hp at or below
        /// maxHp.
        /// </summary>
        private int _hp;
        private int _maxHp;

        private int _speed;

        /// <summary>
        /// Bools are written as varint 0 or 1. Because the member is required, false still appears
        /// on the wire.
        /// </summary>
        private bool _isFlying;
        private int _camp;

        private int _brickId;

        /// <summary>
        /// The only member of this class that may be absent; it is null on a new instance.
        /// </summary>
        private MOVE_INFO _moveInfo;

        private int _TitleId;

        private int _Fid;

        private IExtension extensionObject;

        #endregion

        /// <summary>
        /// Nested contract embedded under tag 21 of the outer class. It has its own extension
        /// object, separate from the outer one.
        /// </summary>
        [ProtoContract(Name = "MOVE_INFO")]
        [Serializable]
        public class MOVE_INFO : IExtensible
        {
            #region Private Fields

            /// <summary>
            /// Every float in MOVE_INFO uses FixedSize, four bytes each, so a complete MOVE_INFO
            /// body is four float fields of five bytes each plus two varint fields.
            /// </summary>
            private float _destX;

            private float _destY;

            private float _speedScale;

            /// <summary>
            /// targetId and moveType are plain ints; their meaning is not fixed by this class.
            /// </summary>
            private int _targetId;

            private float _duration;

            private int _moveType;

            private IExtension extensionObject;

            #endregion

            #region Public Properties

            /// <summary>
            /// Key (1 &lt;&lt; 3) | 5 = 0x0D, then the four little-endian bytes of the float.
            /// </summary>
            [ProtoMember(1, IsRequired = true, Name = @"destX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
            public float destX
            {
                get { return _destX; }
                set { _destX = value; }
            }
            [ProtoMember(2, IsRequired = true, Name = @"destY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
            public float destY
            {
                get { return _destY; }
                set { _destY = value; }
            }
            [ProtoMember(3, IsRequired = true, Name = @"speedScale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
            public float speedScale
            {
                get { return _speedScale; }
                set { _speedScale = value; }
            }
            [ProtoMember(4, IsRequired = true, Name = @"targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int targetId
            {
                get { return _targetId; }
                set { _targetId = value; }
            }
            [ProtoMember(5, IsRequired = true, Name = @"duration", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
            public float duration
            {
                get { return _duration; }
                set { _duration = value; }
            }
            [ProtoMember(6, IsRequired = true, Name = @"moveType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int moveType
            {
                get { return _moveType; }
                set { _moveType = value; }
            }

            #endregion

            /// <summary>
            /// Unknown tags inside the nested message are kept here, apart from those of the
            /// enclosing message.
            /// </summary>
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }

        #region Public Properties

        /// <summary>
        /// uid and id are separate required ints at tags 1 and 2, each written even when 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        [ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// name and jobID are length-prefixed UTF-8 strings at tags 3 and 4.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [ProtoMember(4, IsRequired = true, Name = @"jobID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string jobID
        {
            get { return _jobID; }
            set { _jobID = value; }
        }
        [ProtoMember(5, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        [ProtoMember(6, IsRequired = true, Name = @"posX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float posX
        {
            get { return _posX; }
            set { _posX = value; }
        }
        [ProtoMember(7, IsRequired = true, Name = @"posY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float posY
        {
            get { return _posY; }
            set { _posY = value; }
        }
        [ProtoMember(8, IsRequired = true, Name = @"angle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int angle
        {
            get { return _angle; }
            set { _angle = value; }
        }
        /// <summary>
        /// The dummy fields are required ints at tags 9 through 14, each written even when 0.
        /// </summary>
        [ProtoMember(9, IsRequired = true, Name = @"dummyHead", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dummyHead
        {
            get { return _dummyHead; }
            set { _dummyHead = value; }
        }
        [ProtoMember(10, IsRequired = true, Name = @"dummyHeadTop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dummyHeadTop
        {
            get { return _dummyHeadTop; }
            set { _dummyHeadTop = value; }
        }
        [ProtoMember(11, IsRequired = true, Name = @"dummyHeadMiddle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dummyHeadMiddle
        {
            get { return _dummyHeadMiddle; }
            set { _dummyHeadMiddle = value; }
        }
        [ProtoMember(12, IsRequired = true, Name = @"dummyBLWeapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dummyBLWeapon
        {
            get { return _dummyBLWeapon; }
            set { _dummyBLWeapon = value; }
        }
        [ProtoMember(13, IsRequired = true, Name = @"dummyMount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dummyMount
        {
            get { return _dummyMount; }
            set { _dummyMount = value; }
        }
        [ProtoMember(14, IsRequired = true, Name = @"dummyRoot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dummyRoot
        {
            get { return _dummyRoot; }
            set { _dummyRoot = value; }
        }
        /// <summary>
        /// From tag 16 on, the key needs two bytes. hp at tag 15 uses key 0x78, while maxHp at tag
        /// 16 uses 0x80 0x01.
        /// </summary>
        [ProtoMember(15, IsRequired = true, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        [ProtoMember(16, IsRequired = true, Name = @"maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxHp
        {
            get { return _maxHp; }
            set { _maxHp = value; }
        }
        [ProtoMember(17, IsRequired = true, Name = @"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int speed
        {
            get { return _speed; }
            set { _speed = value; }
        }
        /// <summary>
        /// isFlying true encodes as 0x90 0x01 0x01: a two-byte key for tag 18, then 1.
        /// </summary>
        [ProtoMember(18, IsRequired = true, Name = @"isFlying", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isFlying
        {
            get { return _isFlying; }
            set { _isFlying = value; }
        }
        [ProtoMember(19, IsRequired = true, Name = @"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int camp
        {
            get { return _camp; }
            set { _camp = value; }
        }
        [ProtoMember(20, IsRequired = true, Name = @"brickId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int brickId
        {
            get { return _brickId; }
            set { _brickId = value; }
        }
        /// <summary>
        /// With IsRequired false and DefaultValue(null), a null moveInfo is left out entirely. A
        /// message without tag 21 leaves it null after reading, so readers must check for null
        /// before using destX or the other fields. When present, it is written as key 0xAA 0x01,
        /// then its length.
        /// </summary>
        [ProtoMember(21, IsRequired = false, Name = @"moveInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(MOVE_INFO))]
        public MOVE_INFO moveInfo
        {
            get { return _moveInfo; }
            set { _moveInfo = value; }
        }

        /// <summary>
        /// TitleId and Fid take tags 22 and 23 as required ints.
        /// </summary>
        [ProtoMember(22, IsRequired = true, Name = @"TitleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int TitleId
        {
            get { return _TitleId; }
            set { _TitleId = value; }
        }

        [ProtoMember(23, IsRequired = true, Name = @"Fid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Fid
        {
            get { return _Fid; }
            set { _Fid = value; }
        }

        #endregion

        /// <summary>
        /// Unknown tags seen while reading this outer message land here, not in MOVE_INFO's
        /// extension object.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    #endregion
    #region 角色信息
    /// <summary>
    /// The fuller character record: it adds exp, zone, channel, pose, extra appearance slots, pets,
    /// totems and several flags on top of the fields of the simple variant.
    /// </summary>
    [ProtoContract(Name = "PKS_ZC_CHARACTER_INFO")]
    [Serializable]
    public class PKS_ZC_CHARACTER_INFO : IExtensible
    {
        #region Private Fields

        private int _uid;
        private int _id;
        private string _name;
        private string _jobID;
        private int _level;
        /// <summary>
        /// exp is unsigned. TwosComplement on a uint writes the plain varint, so values up to
        /// 4294967295 take at most five bytes and never ten.
        /// </summary>
        private uint _exp;
        private int _zoneID;
        private int _channel;
        private float _posX;
        private float _posY;
        private int _angle;
        private int _pose_id;

        private int _dummyHead;
        private int _hairColor;
        private int _dummyEye;
        private int _dummyHeadTop;
        private int _dummyHeadMiddle;
        private int _dummyHeadBottom;

        private int _dummyBLWeapon;
        private int _dummyBRWeapon;
        private int _dummyMount;

        private int _dummyRoot;
        /// <summary>
        /// Created up front and never replaced, so petTypeId is an empty list, not null, when no
        /// pets are sent.
        /// </summary>
        private readonly List<int> _petTypeId = new List<int>();

        private int _accumulateCount;

        private bool _isFlying;
        private int _camp;

        /// <summary>
        /// Four separate required ints rather than a list, so exactly four totem values are always
        /// written.
        /// </summary>
        private int _Totem1;
        private int _Totem2;
        private int _Totem3;
        private int _Totem4;

        private int _brickId;

        private int _TitleId;
        private bool _IsFamous;
        private bool _IsCampLeader;
        private bool _IsObserver;

        private int _Fid;

        private IExtension extensionObject;

        #endregion

        #region Public Properties

        [ProtoMember(1, IsRequired = true, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        [ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [ProtoMember(4, IsRequired = true, Name = @"jobID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string jobID
        {
            get { return _jobID; }
            set { _jobID = value; }
        }
        [ProtoMember(5, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// Tag 6, key 0x30. A value of 200 goes out as 0xC8 0x01.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        [ProtoMember(7, IsRequired = true, Name = @"zoneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int zoneID
        {
            get { return _zoneID; }
            set { _zoneID = value; }
        }
        [ProtoMember(8, IsRequired = true, Name = @"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        [ProtoMember(9, IsRequired = true, Name = @"posX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float posX
        {
            get { return _posX; }
            set { _posX = value; }
        }
        [ProtoMember(10, IsRequired = true, Name = @"posY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float posY
        {
            get { return _posY; }
            set { _posY = value; }
        }
        [ProtoMember(11, IsRequired = true, Name = @"angle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int angle
        {
            get { return _angle; }
            set { _angle = value; }
        }
        [ProtoMember(12, IsRequired = true, Name = @"pose_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pose_id
        {
            get { return _pose_id; }
            set { _pose_id = value; }
        }
        [ProtoMember(13, IsRequired = true, Name = @"dummyHead", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dummyHead
        {
            get { return _dummyHead; }
            set { _dummyHead = value; }
        }
        [ProtoMember(14, IsRequired = true, Name = @"hairColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hairColor
        {
            get { return _hairColor; }
            set { _hairColor = value; }
        }
        [ProtoMember(15, IsRequired = true, Name = @"dummyEye", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dummyEye
        {
            get { return _dummyEye; }
            set { _dummyEye = value; }
        }
        [ProtoMember(16, IsRequired = true, Name = @"dummyHeadTop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dummyHeadTop
        {
            get { return _dummyHeadTop; }
            set { _dummyHeadTop = value; }
        }
        [ProtoMember(17, IsRequired = true, Name = @"dummyHeadMiddle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dummyHeadMiddle
        {
            get { return _dummyHeadMiddle; }
            set { _dummyHeadMiddle = value; }
        }
        [ProtoMember(18, IsRequired = true, Name = @"dummyHeadBottom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dummyHeadBottom
        {
            get { return _dummyHeadBottom; }
            set { _dummyHeadBottom = value; }
        }
        [ProtoMember(19, IsRequired = true, Name = @"dummyBLWeapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dummyBLWeapon
        {
            get { return _dummyBLWeapon; }
            set { _dummyBLWeapon = value; }
        }
        [ProtoMember(20, IsRequired = true, Name = @"dummyBRWeapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dummyBRWeapon
        {
            get { return _dummyBRWeapon; }
            set { _dummyBRWeapon = value; }
        }
        [ProtoMember(21, IsRequired = true, Name = @"dummyMount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dummyMount
        {
            get { return _dummyMount; }
            set { _dummyMount = value; }
        }
        [ProtoMember(22, IsRequired = true, Name = @"dummyRoot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dummyRoot
        {
            get { return _dummyRoot; }
            set { _dummyRoot = value; }
        }
        /// <summary>
        /// Repeated and unpacked like the strengthen lists. Each pet id gets its own key 0xB8 0x01,
        /// because tag 23 needs a two-byte key.
        /// </summary>
        [ProtoMember(23, Name = @"petTypeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> petTypeId
        {
            get { return _petTypeId; }
        }
        [ProtoMember(24, IsRequired = true, Name = @"accumulateCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int accumulateCount
        {
            get { return _accumulateCount; }
            set { _accumulateCount = value; }
        }
        [ProtoMember(25, IsRequired = true, Name = @"isFlying", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isFlying
        {
            get { return _isFlying; }
            set { _isFlying = value; }
        }
        [ProtoMember(26, IsRequired = true, Name = @"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int camp
        {
            get { return _camp; }
            set { _camp = value; }
        }
        [ProtoMember(27, IsRequired = true, Name = @"Totem1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Totem1
        {
            get { return _Totem1; }
            set { _Totem1 = value; }
        }
        [ProtoMember(28, IsRequired = true, Name = @"Totem2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Totem2
        {
            get { return _Totem2; }
            set { _Totem2 = value; }
        }
        [ProtoMember(29, IsRequired = true, Name = @"Totem3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Totem3
        {
            get { return _Totem3; }
            set { _Totem3 = value; }
        }
        [ProtoMember(30, IsRequired = true, Name = @"Totem4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Totem4
        {
            get { return _Totem4; }
            set { _Totem4 = value; }
        }
        /// <summary>
        /// Tags jump from 30 to 32. A value a peer sends under tag 31 is not dropped: it is kept in
        /// the extension object.
        /// </summary>
        [ProtoMember(32, IsRequired = true, Name = @"brickId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int brickId
        {
            get { return _brickId; }
            set { _brickId = value; }
        }
        [ProtoMember(33, IsRequired = true, Name = @"TitleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int TitleId
        {
            get { return _TitleId; }
            set { _TitleId = value; }
        }
        /// <summary>
        /// IsFamous, IsCampLeader and IsObserver are required bools at tags 34 to 36, each written
        /// as 0 or 1 even when false.
        /// </summary>
        [ProtoMember(34, IsRequired = true, Name = @"IsFamous", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsFamous
        {
            get { return _IsFamous; }
            set { _IsFamous = value; }
        }
        [ProtoMember(35, IsRequired = true, Name = @"IsCampLeader", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsCampLeader
        {
            get { return _IsCampLeader; }
            set { _IsCampLeader = value; }
        }
        [ProtoMember(36, IsRequired = true, Name = @"IsObserver", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsObserver
        {
            get { return _IsObserver; }
            set { _IsObserver = value; }
        }
        /// <summary>
        /// Fid is the highest tag, 37, so its key is (37 &lt;&lt; 3) | 0 = 296, encoded as 0xA8
        /// 0x02.
        /// </summary>
        [ProtoMember(37, IsRequired = true, Name = @"Fid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Fid
        {
            get { return _Fid; }
            set { _Fid = value; }
        }

        #endregion

        /// <summary>
        /// Extension handling is the same as in every other contract here, with one extension
        /// object per instance.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    #endregion
}
