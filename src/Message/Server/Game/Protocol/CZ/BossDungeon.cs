/*
 * Defines the message contracts in this namespace for dungeon, reward, purchase and interaction
 * traffic. Each is a plain class that protobuf-net reads from and writes to protocol buffer bytes
 * using its ProtoContract and ProtoMember attributes. Every value sits in a private backing field
 * behind an unchecked get/set pair, so whatever a caller stores is what gets encoded. All members
 * are marked IsRequired = true, which makes the serializer write them even when they hold 0 or the
 * first enum member. Each class also has an extension store, created on demand, where fields the
 * contract does not declare are kept so they survive a read-then-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;

namespace Message.Server.Game.Protocol.CZ {
    /// <summary>
    /// The contract Name is only a label for schema output; the binary payload holds field numbers
    /// and values but no type name, so a receiver must already know which class to read the bytes
    /// into.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_DUNGEONSTATE")]
    public class PKS_CZ_GET_DUNGEONSTATE : pb::IExtensible {
        /// <summary>
        /// Starts at 0 and is still written as 0 when never set, because the member is required.
        /// </summary>
        private int _PcUid;
        /// <summary>
        /// Field number 1 is this value's identity on the wire, and changing it breaks peers that
        /// use the old number. TwosComplement encodes a plain varint, so 300 takes two bytes but
        /// any negative id takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PcUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PcUid {
            get { return _PcUid; }
            set { _PcUid = value; }
        }
        /// <summary>
        /// Stays null until protobuf-net asks for it with createIfMissing true. It then holds any
        /// fields read from the wire that this class does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, reachable only through IExtensible. It passes the
        /// field by ref so Extensible.GetExtensionObject can create and store the container in
        /// place; with createIfMissing false it returns whatever is already there.
        /// </summary>
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both members are required, so a freshly built instance still serializes as DungeonId 0 with
    /// Type Dungeon.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_ENTER_DUNGEON")]
    public class PKS_CZ_ENTER_DUNGEON : pb::IExtensible {
        private int _DungeonId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"DungeonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DungeonId {
            get { return _DungeonId; }
            set { _DungeonId = value; }
        }
        /// <summary>
        /// Begins as Dungeon because an enum field defaults to 0, which is the value of the first
        /// declared member.
        /// </summary>
        private PKS_CZ_ENTER_DUNGEON.DungeonIdType _Type;
        /// <summary>
        /// The enum travels as its number in varint form, so Wonderland is sent as tag 0x10
        /// followed by 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_CZ_ENTER_DUNGEON.DungeonIdType Type {
            get { return _Type; }
            set { _Type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// This nested DungeonIdType is a different C# type from the one nested in
        /// PKS_CZ_DUNGEON_END, even though names and numbers match. Moving a value between them
        /// needs a cast, which keeps the number.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"DungeonIdType")]
         public enum DungeonIdType {
            /// <summary>
            /// The ProtoEnum Value is the number used on the wire; it matches the C# constant here,
            /// and editing one without the other would make sent numbers differ from in-memory
            /// ones.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"Dungeon", Value=0)]
            Dungeon = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"Wonderland", Value=1)]
            Wonderland = 1
         }
  
    }

    /// <summary>
    /// Holds only an id at field 1. Because the field is required, an unset instance still sends
    /// DungeonId 0, which a receiver cannot tell apart from a deliberate 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_RESET_DUNGEON_NUMBER")]
    public class PKS_CZ_RESET_DUNGEON_NUMBER : pb::IExtensible {
        private int _DungeonId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"DungeonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DungeonId {
            get { return _DungeonId; }
            set { _DungeonId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Encodes exactly like PKS_CZ_GET_DUNGEONSTATE (one required int PcUid at field 1), so
    /// identical values give identical bytes. Only the type chosen by the reader separates the two
    /// messages.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_RESET_DUNGEON_STAMINA")]
    public class PKS_CZ_RESET_DUNGEON_STAMINA : pb::IExtensible {
        private int _PcUid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PcUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PcUid {
            get { return _PcUid; }
            set { _PcUid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both ids are always written, so a default instance encodes to four bytes: tag 0x08, value
    /// 0x00, tag 0x10, value 0x00.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_LEAVE_DUNGEON")]
    public class PKS_CZ_LEAVE_DUNGEON : pb::IExtensible {
        private int _DungeonId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"DungeonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DungeonId {
            get { return _DungeonId; }
            set { _DungeonId = value; }
        }
        /// <summary>
        /// A separate value from _DungeonId; the contract enforces no relation between the two.
        /// </summary>
        private int _DungeonUid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"DungeonUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DungeonUid {
            get { return _DungeonUid; }
            set { _DungeonUid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Uses the same field 1 and 2 layout as PKS_CZ_LEAVE_DUNGEON and adds a type at field 3 and
    /// stars at field 4, all required. The two classes are unrelated in C#, so the overlap exists
    /// only in the wire layout.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_DUNGEON_END")]
    public class PKS_CZ_DUNGEON_END : pb::IExtensible {
        private int _DungeonId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"DungeonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DungeonId {
            get { return _DungeonId; }
            set { _DungeonId = value; }
        }
        private int _DungeonUid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"DungeonUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DungeonUid {
            get { return _DungeonUid; }
            set { _DungeonUid = value; }
        }
        /// <summary>
        /// Defaults to Dungeon (0), like the Type in PKS_CZ_ENTER_DUNGEON, but it is declared with
        /// this class's own nested enum.
        /// </summary>
        private PKS_CZ_DUNGEON_END.DungeonIdType _Type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_CZ_DUNGEON_END.DungeonIdType Type {
            get { return _Type; }
            set { _Type = value; }
        }
        /// <summary>
        /// A plain int with no range check. For example, 3 is encoded as tag 0x20 followed by byte
        /// 0x03.
        /// </summary>
        private int _stars;
        /// <summary>
        /// The lower-case contract Name is kept as is, so schema output and the C# property both
        /// use "stars".
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stars {
            get { return _stars; }
            set { _stars = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Has the same names and numbers as PKS_CZ_ENTER_DUNGEON.DungeonIdType.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"DungeonIdType")]
         public enum DungeonIdType {
            [global::ProtoBuf.ProtoEnum(Name=@"Dungeon", Value=0)]
            Dungeon = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"Wonderland", Value=1)]
            Wonderland = 1
         }
  
    }

    /// <summary>
    /// Count is not checked: 0 and negative numbers are encoded the same way as positive ones, and
    /// a negative one takes ten bytes as a varint.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_DUNGEON_RAIDS")]
    public class PKS_CZ_DUNGEON_RAIDS : pb::IExtensible {
        private int _DungeonId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"DungeonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DungeonId {
            get { return _DungeonId; }
            set { _DungeonId = value; }
        }
        private int _Count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Count {
            get { return _Count; }
            set { _Count = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Enable is an int, not a bool, so any number can be sent. The contract attaches no meaning to
    /// particular values.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_REFRESH_MONSTER")]
    public class PKS_CZ_REFRESH_MONSTER : pb::IExtensible {
        /// <summary>
        /// Spelled DungeonUID here but DungeonUid in the leave and end messages. The wire uses only
        /// field numbers, so the spelling matters only to code and schema names.
        /// </summary>
        private int _DungeonUID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"DungeonUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DungeonUID {
            get { return _DungeonUID; }
            set { _DungeonUID = value; }
        }
        private int _Enable;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Enable", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Enable {
            get { return _Enable; }
            set { _Enable = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Three required ints at fields 1 to 3. dungeonType here is a raw int rather than a
    /// DungeonIdType enum, so no enum mapping applies to it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_DUNGEON_AREA_REWARD")]
    public class PKS_CZ_DUNGEON_AREA_REWARD : pb::IExtensible {
        private int _dungeonType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dungeonType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dungeonType {
            get { return _dungeonType; }
            set { _dungeonType = value; }
        }
        private int _areaId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"areaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int areaId {
            get { return _areaId; }
            set { _areaId = value; }
        }
        /// <summary>
        /// Written as given, including 0 when unset; for example, step 2 is encoded as tag 0x18 and
        /// byte 0x02.
        /// </summary>
        private int _step;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int step {
            get { return _step; }
            set { _step = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Encodes the same as PKS_CZ_BUY_FAMILY_DUNGEON_COUNT, a single required int at field 1, so
    /// the payload alone cannot tell them apart.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_BUY_TEAM_DUNGEON_COUNT")]
    public class PKS_CZ_BUY_TEAM_DUNGEON_COUNT : pb::IExtensible {
        private int _dungeonType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dungeonType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dungeonType {
            get { return _dungeonType; }
            set { _dungeonType = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares no fields, so a fresh instance serializes to zero bytes. Anything read into it ends
    /// up entirely in the extension store.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_QUICK_FINISH_DUNGEON")]
    public class PKS_CZ_QUICK_FINISH_DUNGEON : pb::IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same wire shape as PKS_CZ_BUY_TEAM_DUNGEON_COUNT; only the class the reader picks tells them
    /// apart.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_BUY_FAMILY_DUNGEON_COUNT")]
    public class PKS_CZ_BUY_FAMILY_DUNGEON_COUNT : pb::IExtensible {
        private int _dungeonType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dungeonType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dungeonType {
            get { return _dungeonType; }
            set { _dungeonType = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Unlike PKS_CZ_ENTER_DUNGEON it has no Type member, so only the id at field 1 is sent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_ENTER_FAMILY_DUNGEON")]
    public class PKS_CZ_ENTER_FAMILY_DUNGEON : pb::IExtensible {
        private int _DungeonId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"DungeonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DungeonId {
            get { return _DungeonId; }
            set { _DungeonId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The only field is the nested ActivityType; a default instance holds Box because Box is value
    /// 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_ACTIVITY_REWARD")]
    public class PKS_CZ_GET_ACTIVITY_REWARD : pb::IExtensible {
        private PKS_CZ_GET_ACTIVITY_REWARD.ActivityType _Type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_CZ_GET_ACTIVITY_REWARD.ActivityType Type {
            get { return _Type; }
            set { _Type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Six members numbered 0 through 5 with no gaps. The numbers travel on the wire, not the
        /// names, so reordering the declarations changes nothing but renumbering does; DiamondWeek
        /// is sent as 4.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"ActivityType")]
         public enum ActivityType {
            [global::ProtoBuf.ProtoEnum(Name=@"Box", Value=0)]
            Box = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"Physical", Value=1)]
            Physical = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"WipeOut", Value=2)]
            WipeOut = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"DiamondMonth", Value=3)]
            DiamondMonth = 3,
            [global::ProtoBuf.ProtoEnum(Name=@"DiamondWeek", Value=4)]
            DiamondWeek = 4,
            [global::ProtoBuf.ProtoEnum(Name=@"DiamondForever", Value=5)]
            DiamondForever = 5
         }
    }

    /// <summary>
    /// Mixes two strings, an int and a float, each required and therefore written on every
    /// serialization.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_INTERACTION")]
    public class PKS_CZ_INTERACTION : pb::IExtensible {
        /// <summary>
        /// DataFormat.Default writes a string as length-prefixed UTF-8, so an empty string costs
        /// two bytes: the tag and a zero length.
        /// </summary>
        private string _message;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string message {
            get { return _message; }
            set { _message = value; }
        }
        private string _argString;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"argString", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string argString {
            get { return _argString; }
            set { _argString = value; }
        }
        /// <summary>
        /// Varint-encoded like the other ints here; for example, argInt 1 becomes tag 0x18 followed
        /// by 0x01.
        /// </summary>
        private int _argInt;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"argInt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int argInt {
            get { return _argInt; }
            set { _argInt = value; }
        }
        /// <summary>
        /// FixedSize encodes the float as four little-endian bytes after tag 0x25, whatever the
        /// value, so 0.5f and 1e30f cost the same.
        /// </summary>
        private float _argFloat;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"argFloat", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float argFloat {
            get { return _argFloat; }
            set { _argFloat = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#endregion
#pragma warning restore 1591, 0612, 3021
