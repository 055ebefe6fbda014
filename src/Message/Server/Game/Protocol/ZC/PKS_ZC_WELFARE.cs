/*
 * Defines a set of protobuf-net messages, with PKS_ZC_WELFARE bundling seven nested sub-messages
 * under tags 1 to 7, each a separate contract defined further down. Three further types reply with
 * a nested RESULT enum, and two of them reuse a sub-message type as their Info payload. Each type
 * keeps its own unknown-field slot so unrecognized tags survive a round trip. Several sub-messages
 * share leading tag numbers and field types, so their encoded bytes line up.
 */
using System;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
    /// <summary>
    /// Each property holds a nested message written as a length-delimited record: key byte 0A for
    /// tag 1 through 3A for tag 7, followed by the length and the sub-message bytes.
    /// </summary>
    [Serializable,ProtoContract(Name = @"PKS_ZC_WELFARE")]
    public class PKS_ZC_WELFARE : IExtensible
    {
        /// <summary>
        /// Starts as null; a fresh PKS_ZC_WELFARE holds no sub-messages until a caller assigns each
        /// one.
        /// </summary>
        private PKS_ZC_FIRST_SEVEN_DAILY _FirstSeven = default(PKS_ZC_FIRST_SEVEN_DAILY);
        [ProtoMember(1, IsRequired = true, Name = @"FirstSeven", DataFormat = DataFormat.Default)]
        public PKS_ZC_FIRST_SEVEN_DAILY FirstSeven
        {
            get { return _FirstSeven; }
            set { _FirstSeven = value; }
        }

        /// <summary>
        /// Signing's own Month at tag 4 sits inside this record, separate from PKS_ZC_WELFARE's tag
        /// 4 Online.
        /// </summary>
        private PKS_ZC_SIGNING_DAILY _Signing = default(PKS_ZC_SIGNING_DAILY);
        [ProtoMember(2, IsRequired = true, Name = @"Signing", DataFormat = DataFormat.Default)]
        public PKS_ZC_SIGNING_DAILY Signing
        {
            get { return _Signing; }
            set { _Signing = value; }
        }

        /// <summary>
        /// The Level record is written under key byte 1A, the tag 3 length-delimited key.
        /// </summary>
        private PKS_ZC_LEVEL_REWARD _Level = default(PKS_ZC_LEVEL_REWARD);
        [ProtoMember(3, IsRequired = true, Name = @"Level", DataFormat = DataFormat.Default)]
        public PKS_ZC_LEVEL_REWARD Level
        {
            get { return _Level; }
            set { _Level = value; }
        }

        /// <summary>
        /// The GetTime string and ReceiveTime int sit inside this tag 4 record, where tags restart
        /// at 1.
        /// </summary>
        private PKS_ZC_ONLINE_REWARD _Online = default(PKS_ZC_ONLINE_REWARD);
        [ProtoMember(4, IsRequired = true, Name = @"Online", DataFormat = DataFormat.Default)]
        public PKS_ZC_ONLINE_REWARD Online
        {
            get { return _Online; }
            set { _Online = value; }
        }

        /// <summary>
        /// GoddessPool is the same PKS_ZC_GODDESS_POOL type that PKS_ZC_GET_GODDESS_POOL returns as
        /// Info.
        /// </summary>
        private PKS_ZC_GODDESS_POOL _GoddessPool = default(PKS_ZC_GODDESS_POOL);
        [ProtoMember(5, IsRequired = true, Name = @"GoddessPool", DataFormat = DataFormat.Default)]
        public PKS_ZC_GODDESS_POOL GoddessPool
        {
            get { return _GoddessPool; }
            set { _GoddessPool = value; }
        }

        /// <summary>
        /// Tag 6 record, key byte 32; the nested PKS_ZC_CHRISTMAS_SEVEN_DAILY contributes only its
        /// tags 1 and 2.
        /// </summary>
        private PKS_ZC_CHRISTMAS_SEVEN_DAILY _ChristmasSeven = default(PKS_ZC_CHRISTMAS_SEVEN_DAILY);
        [ProtoMember(6, IsRequired = true, Name = @"ChristmasSeven", DataFormat = DataFormat.Default)]
        public PKS_ZC_CHRISTMAS_SEVEN_DAILY ChristmasSeven
        {
            get { return _ChristmasSeven; }
            set { _ChristmasSeven = value; }
        }

        /// <summary>
        /// Tag 7 is the highest in use here; reusing any of 1 to 7 for another field would make
        /// readers decode it as the existing one.
        /// </summary>
        private PKS_ZC_REDPACKET_WALL _RedPacketWall = default(PKS_ZC_REDPACKET_WALL);
        [ProtoMember(7, IsRequired = true, Name = @"RedPacketWall", DataFormat = DataFormat.Default)]
        public PKS_ZC_REDPACKET_WALL RedPacketWall
        {
            get { return _RedPacketWall; }
            set { _RedPacketWall = value; }
        }

        /// <summary>
        /// Collects any fields whose tags fall outside 1 to 7 when a payload is read, so they are
        /// written back on re-serialization.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Extensible.GetExtensionObject creates the store only when createIfMissing is true; with
        /// false it returns the current value, which may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Three required ints at tags 1 to 3, each a plain varint; MaxDay 7 encodes as 08 07.
    /// </summary>
    [Serializable,ProtoContract(Name = @"PKS_ZC_FIRST_SEVEN_DAILY")]
    public class PKS_ZC_FIRST_SEVEN_DAILY : IExtensible
    {
        private int _MaxDay = default(int);
        [ProtoMember(1, IsRequired = true, Name = @"MaxDay", DataFormat = DataFormat.TwosComplement)]
        public int MaxDay
        {
            get { return _MaxDay; }
            set { _MaxDay = value; }
        }

        private int _ReceiveDay = default(int);
        [ProtoMember(2, IsRequired = true, Name = @"ReceiveDay", DataFormat = DataFormat.TwosComplement)]
        public int ReceiveDay
        {
            get { return _ReceiveDay; }
            set { _ReceiveDay = value; }
        }

        /// <summary>
        /// ReparationDay at tag 3 uses key byte 18 and, being required, is written even when 0.
        /// </summary>
        private int _ReparationDay = default(int);
        [ProtoMember(3, IsRequired = true, Name = @"ReparationDay", DataFormat = DataFormat.TwosComplement)]
        public int ReparationDay
        {
            get { return _ReparationDay; }
            set { _ReparationDay = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Tags 1 to 3 match PKS_ZC_FIRST_SEVEN_DAILY in number and type, so reading a
    /// PKS_ZC_SIGNING_DAILY payload as that type would fill those three and leave Month among its
    /// unknown fields.
    /// </summary>
    [Serializable,ProtoContract(Name = @"PKS_ZC_SIGNING_DAILY")]
    public class PKS_ZC_SIGNING_DAILY : IExtensible
    {
        private int _MaxDay = default(int);
        [ProtoMember(1, IsRequired = true, Name = @"MaxDay", DataFormat = DataFormat.TwosComplement)]
        public int MaxDay
        {
            get { return _MaxDay; }
            set { _MaxDay = value; }
        }

        private int _ReceiveDay = default(int);
        [ProtoMember(2, IsRequired = true, Name = @"ReceiveDay", DataFormat = DataFormat.TwosComplement)]
        public int ReceiveDay
        {
            get { return _ReceiveDay; }
            set { _ReceiveDay = value; }
        }

        private int _ReparationDay = default(int);
        [ProtoMember(3, IsRequired = true, Name = @"ReparationDay", DataFormat = DataFormat.TwosComplement)]
        public int ReparationDay
        {
            get { return _ReparationDay; }
            set { _ReparationDay = value; }
        }

        /// <summary>
        /// Month at tag 4 encodes with key byte 20, so Month 12 becomes 20 0C.
        /// </summary>
        private int _Month = default(int);
        [ProtoMember(4, IsRequired = true, Name = @"Month", DataFormat = DataFormat.TwosComplement)]
        public int Month
        {
            get { return _Month; }
            set { _Month = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single required int at tag 1; ReceiveLevel 0 still encodes as 08 00.
    /// </summary>
    [Serializable,ProtoContract(Name = @"PKS_ZC_LEVEL_REWARD")]
    public class PKS_ZC_LEVEL_REWARD : IExtensible
    {
        private int _ReceiveLevel = default(int);
        [ProtoMember(1, IsRequired = true, Name = @"ReceiveLevel", DataFormat = DataFormat.TwosComplement)]
        public int ReceiveLevel
        {
            get { return _ReceiveLevel; }
            set { _ReceiveLevel = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Mixes two required varint ints at tags 1 and 2 with a required string at tag 3.
    /// </summary>
    [Serializable,ProtoContract(Name = @"PKS_ZC_ONLINE_REWARD")]
    public class PKS_ZC_ONLINE_REWARD : IExtensible
    {
        private int _Day = default(int);
        [ProtoMember(1, IsRequired = true, Name = @"Day", DataFormat = DataFormat.TwosComplement)]
        public int Day
        {
            get { return _Day; }
            set { _Day = value; }
        }

        private int _ReceiveTime = default(int);
        [ProtoMember(2, IsRequired = true, Name = @"ReceiveTime", DataFormat = DataFormat.TwosComplement)]
        public int ReceiveTime
        {
            get { return _ReceiveTime; }
            set { _ReceiveTime = value; }
        }

        /// <summary>
        /// GetTime is written length-delimited under key byte 1A, a length prefix followed by its
        /// UTF-8 bytes.
        /// </summary>
        private string _GetTime = default(string);
        [ProtoMember(3, IsRequired = true, Name = @"GetTime", DataFormat = DataFormat.Default)]
        public string GetTime
        {
            get { return _GetTime; }
            set { _GetTime = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds one required string at tag 1; PKS_ZC_OPEN_GODDESS_POOL declares the identical layout,
    /// so either can parse the other's bytes.
    /// </summary>
    [Serializable,ProtoContract(Name = @"PKS_ZC_GODDESS_POOL")]
    public class PKS_ZC_GODDESS_POOL : IExtensible
    {
        private string _State = default(string);
        [ProtoMember(1, IsRequired = true, Name = @"State", DataFormat = DataFormat.Default)]
        public string State
        {
            get { return _State; }
            set { _State = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply type pairing a RESULT code at tag 1 with a PKS_ZC_GODDESS_POOL at tag 2, nested inside
    /// as a length-delimited record with key byte 12.
    /// </summary>
    [Serializable,ProtoContract(Name = @"PKS_ZC_GET_GODDESS_POOL")]
    public class PKS_ZC_GET_GODDESS_POOL : IExtensible
    {
        /// <summary>
        /// default(RESULT) is 0, which is SUCCESS, so a new reply reads as success until Result is
        /// set.
        /// </summary>
        private PKS_ZC_GET_GODDESS_POOL.RESULT _Result = default(PKS_ZC_GET_GODDESS_POOL.RESULT);
        [ProtoMember(1, IsRequired = true, Name = @"Result", DataFormat = DataFormat.TwosComplement)]
        public PKS_ZC_GET_GODDESS_POOL.RESULT Result
        {
            get { return _Result; }
            set { _Result = value; }
        }

        private PKS_ZC_GODDESS_POOL _Info = default(PKS_ZC_GODDESS_POOL);
        [ProtoMember(2, IsRequired = true, Name = @"Info", DataFormat = DataFormat.Default)]
        public PKS_ZC_GODDESS_POOL Info
        {
            get { return _Info; }
            set { _Info = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// The enum is written as its numeric varint value: SUCCESS as 08 00, ERROR as 08 01.
        /// </summary>
        [ProtoContract(Name = @"RESULT")]
        public enum RESULT
        {

            [ProtoEnum(Name = @"SUCCESS", Value = 0)]
            SUCCESS = 0,
            [ProtoEnum(Name = @"ERROR", Value = 1)]
            ERROR = 1
        }

    }

    /// <summary>
    /// Same single-string layout as PKS_ZC_GODDESS_POOL but a distinct CLR type, so code that
    /// handles one does not accept the other without conversion.
    /// </summary>
    [Serializable,ProtoContract(Name = @"PKS_ZC_OPEN_GODDESS_POOL")]
    public class PKS_ZC_OPEN_GODDESS_POOL : IExtensible
    {
        private string _State = default(string);
        [ProtoMember(1, IsRequired = true, Name = @"State", DataFormat = DataFormat.Default)]
        public string State
        {
            get { return _State; }
            set { _State = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two required ints at tags 1 and 2, matching the first two tags of PKS_ZC_FIRST_SEVEN_DAILY;
    /// if that type's bytes were read here, its ReparationDay at tag 3 would fall into this type's
    /// unknown fields.
    /// </summary>
    [Serializable,ProtoContract(Name = @"PKS_ZC_CHRISTMAS_SEVEN_DAILY")]
    public class PKS_ZC_CHRISTMAS_SEVEN_DAILY : IExtensible
    {
        private int _MaxDay = default(int);
        [ProtoMember(1, IsRequired = true, Name = @"MaxDay", DataFormat = DataFormat.TwosComplement)]
        public int MaxDay
        {
            get { return _MaxDay; }
            set { _MaxDay = value; }
        }

        private int _ReceiveDay = default(int);
        [ProtoMember(2, IsRequired = true, Name = @"ReceiveDay", DataFormat = DataFormat.TwosComplement)]
        public int ReceiveDay
        {
            get { return _ReceiveDay; }
            set { _ReceiveDay = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Three required ints and a string: counts at tags 1, 2 and 4, and OpenInfo as a
    /// length-delimited string at tag 3.
    /// </summary>
    [Serializable,ProtoContract(Name = @"PKS_ZC_REDPACKET_WALL")]
    public class PKS_ZC_REDPACKET_WALL : IExtensible
    {
        private int _HistoryCount = default(int);
        [ProtoMember(1, IsRequired = true, Name = @"HistoryCount", DataFormat = DataFormat.TwosComplement)]
        public int HistoryCount
        {
            get { return _HistoryCount; }
            set { _HistoryCount = value; }
        }

        private int _DaylyCount = default(int);
        [ProtoMember(2, IsRequired = true, Name = @"DaylyCount", DataFormat = DataFormat.TwosComplement)]
        public int DaylyCount
        {
            get { return _DaylyCount; }
            set { _DaylyCount = value; }
        }

        private string _OpenInfo = default(string);
        [ProtoMember(3, IsRequired = true, Name = @"OpenInfo", DataFormat = DataFormat.Default)]
        public string OpenInfo
        {
            get { return _OpenInfo; }
            set { _OpenInfo = value; }
        }

        /// <summary>
        /// ResetCount takes tag 4 after the string at tag 3, so it encodes under key byte 20.
        /// </summary>
        private int _ResetCount = default(int);
        [ProtoMember(4, IsRequired = true, Name = @"ResetCount", DataFormat = DataFormat.TwosComplement)]
        public int ResetCount
        {
            get { return _ResetCount; }
            set { _ResetCount = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply pairing a RESULT code with a PKS_ZC_REDPACKET_WALL record at tag 2, the same shape as
    /// PKS_ZC_GET_GODDESS_POOL with a different Info type.
    /// </summary>
    [Serializable,ProtoContract(Name = @"PKS_ZC_GET_REDPACKET_WALL")]
    public class PKS_ZC_GET_REDPACKET_WALL : IExtensible
    {
        /// <summary>
        /// Defaults to SUCCESS (0), as every RESULT enum here does.
        /// </summary>
        private PKS_ZC_GET_REDPACKET_WALL.RESULT _Result = default(PKS_ZC_GET_REDPACKET_WALL.RESULT);
        [ProtoMember(1, IsRequired = true, Name = @"Result", DataFormat = DataFormat.TwosComplement)]
        public PKS_ZC_GET_REDPACKET_WALL.RESULT Result
        {
            get { return _Result; }
            set { _Result = value; }
        }

        private PKS_ZC_REDPACKET_WALL _Info = default(PKS_ZC_REDPACKET_WALL);
        [ProtoMember(2, IsRequired = true, Name = @"Info", DataFormat = DataFormat.Default)]
        public PKS_ZC_REDPACKET_WALL Info
        {
            get { return _Info; }
            set { _Info = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// A separate enum type from PKS_ZC_GET_GODDESS_POOL.RESULT with the same names and values;
        /// the two are not assignable without a cast.
        /// </summary>
        [ProtoContract(Name = @"RESULT")]
        public enum RESULT
        {

            [ProtoEnum(Name = @"SUCCESS", Value = 0)]
            SUCCESS = 0,
            [ProtoEnum(Name = @"ERROR", Value = 1)]
            ERROR = 1
        }

    }

    /// <summary>
    /// Reply carrying only a RESULT at tag 1 and no payload, so ERROR encodes as 08 01 and SUCCESS,
    /// being required, as 08 00.
    /// </summary>
    [Serializable,ProtoContract(Name = @"PKS_ZC_RESET_REDPACKET_WALL")]
    public class PKS_ZC_RESET_REDPACKET_WALL : IExtensible
    {
        private PKS_ZC_RESET_REDPACKET_WALL.RESULT _Result = default(PKS_ZC_RESET_REDPACKET_WALL.RESULT);
        [ProtoMember(1, IsRequired = true, Name = @"Result", DataFormat = DataFormat.TwosComplement)]
        public PKS_ZC_RESET_REDPACKET_WALL.RESULT Result
        {
            get { return _Result; }
            set { _Result = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// A third separate RESULT enum with the same SUCCESS 0 and ERROR 1 mapping; changing a
        /// value here changes the wire number for this reply only.
        /// </summary>
        [ProtoContract(Name = @"RESULT")]
        public enum RESULT
        {

            [ProtoEnum(Name = @"SUCCESS", Value = 0)]
            SUCCESS = 0,
            [ProtoEnum(Name = @"ERROR", Value = 1)]
            ERROR = 1
        }

    }

}
