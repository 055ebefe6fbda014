/*
 * Defines protobuf-net message contracts for the game protocol. Each class is a plain property
 * bag, and the ProtoContract and ProtoMember attributes alone drive serialization. The field
 * number, not the property or Name, identifies each value on the wire, so renumbering or reusing a
 * number breaks compatibility with peers already built against it. PKS_ZC_BROADCAST_INFO is a
 * container of optional sub-messages, among them the monster, pet and derive wrappers declared
 * first, so one broadcast can carry any mix of them. Every class implements IExtensible and keeps
 * an extension object, so fields it does not declare survive being read and written back out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	#region EXT_MONSTER

	/// <summary>
	/// Wraps a PKS_ZC_MONSTER_INFO with an isBorn flag and an optional MOVE_INFO. Fields 1 and 2
	/// are always written, and field 3 is written only when moveInfo is non-null.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PKS_ZC_MONSTER_SIMPLE_INFO")]
    public class PKS_ZC_MONSTER_SIMPLE_INFO : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required message field. IsRequired makes protobuf-net write it on every serialize
        /// instead of skipping it as a default.
        /// </summary>
        private PKS_ZC_MONSTER_INFO _monsterInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"monsterInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_MONSTER_INFO monsterInfo
        {
			get { return _monsterInfo; }
            set { _monsterInfo = value; }
        }

        /// <summary>
        /// Written even when false because IsRequired is true. False still costs two bytes: key
        /// 0x10 for field 2 as a varint, then one value byte 0x00.
        /// </summary>
        private bool _isBorn;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isBorn", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isBorn
        {
			get { return _isBorn; }
            set { _isBorn = value; }
        }

        /// <summary>
        /// Starts null, which matches the DefaultValue(null) on the property. A message read
        /// without field 3 leaves it null.
        /// </summary>
        private MOVE_INFO _moveInfo = null;
		/// <summary>
		/// Movement payload nested in the monster wrapper. It is a separate CLR type from the
		/// identically named class in PKS_ZC_PET_SIMPLE_INFO, even though both share the contract
		/// name and field layout, so an instance of one cannot be assigned to the other's moveInfo.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name = @"MOVE_INFO")]
		[global::System.Serializable]
		public class MOVE_INFO : global::ProtoBuf.IExtensible
		{
			private float _destX;
			/// <summary>
			/// FixedSize floats go out as 4-byte fixed32 values, the only encoding protobuf has for
			/// float. With its one-byte key, each of destX, destY, speedScale and duration takes 5
			/// bytes whatever its value.
			/// </summary>
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"destX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
			public float destX
			{
				get { return _destX; }
				set { _destX = value; }
			}
	
			private float _destY;
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"destY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
			public float destY
			{
				get { return _destY; }
				set { _destY = value; }
			}
	
			private float _speedScale;
			[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"speedScale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
			public float speedScale
			{
				get { return _speedScale; }
				set { _speedScale = value; }
			}
	
			private int _targetId;
			/// <summary>
			/// TwosComplement makes targetId a plain varint. A small non-negative id takes one or
			/// two bytes, but any negative value such as -1 is sign-extended to 64 bits and takes
			/// ten bytes.
			/// </summary>
			[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int targetId
			{
				get { return _targetId; }
				set { _targetId = value; }
			}
	
			private float _duration;
			[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"duration", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
			public float duration
			{
				get { return _duration; }
				set { _duration = value; }
			}
	
			private int _moveType;
			/// <summary>
			/// Sent as a raw int. Nothing here checks its range, so any value set is serialized as
			/// is.
			/// </summary>
			[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"moveType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int moveType
			{
				get { return _moveType; }
				set { _moveType = value; }
			}

			/// <summary>
			/// Holds fields whose numbers this contract does not declare.
			/// Extensible.GetExtensionObject creates the store lazily, only when createIfMissing is
			/// true, so a message without unknown fields keeps it null.
			/// </summary>
			private global::ProtoBuf.IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		/// <summary>
		/// Optional field 3. With IsRequired false and DefaultValue(null), a null moveInfo produces
		/// no bytes, and a reader sees null whenever the sender left it out, so callers must
		/// null-check before reading destX or the other members.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"moveInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MOVE_INFO moveInfo
        {
			get { return _moveInfo; }
            set { _moveInfo = value; }
        }

		/// <summary>
		/// Kept apart from the nested MOVE_INFO's own store. Unknown fields at each nesting level
		/// stay with the object that read them.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Pet counterpart of the monster wrapper, but without isBorn, so its optional move data sits
	/// at field 2 instead of 3. Code that handles both wrappers must not assume the same field
	/// numbers.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PKS_ZC_PET_SIMPLE_INFO")]
	public class PKS_ZC_PET_SIMPLE_INFO : global::ProtoBuf.IExtensible
	{
		private PKS_ZC_PET_INFO _petInfo;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"petInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public PKS_ZC_PET_INFO petInfo
		{
			get { return _petInfo; }
			set { _petInfo = value; }
		}

		private MOVE_INFO _moveInfo = null;
		/// <summary>
		/// Same six-field layout as the monster's MOVE_INFO. Editing one class without the other
		/// makes the two wrappers encode movement differently under the same contract name.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name = @"MOVE_INFO")]
		[global::System.Serializable]
		public class MOVE_INFO : global::ProtoBuf.IExtensible
		{
			private float _destX;
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"destX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
			public float destX
			{
				get { return _destX; }
				set { _destX = value; }
			}
	
			private float _destY;
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"destY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
			public float destY
			{
				get { return _destY; }
				set { _destY = value; }
			}
	
			private float _speedScale;
			[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"speedScale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
			public float speedScale
			{
				get { return _speedScale; }
				set { _speedScale = value; }
			}
	
			private int _targetId;
			[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int targetId
			{
				get { return _targetId; }
				set { _targetId = value; }
			}
	
			private float _duration;
			[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"duration", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
			public float duration
			{
				get { return _duration; }
				set { _duration = value; }
			}
	
			private int _moveType;
			[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"moveType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int moveType
			{
				get { return _moveType; }
				set { _moveType = value; }
			}

			private global::ProtoBuf.IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		/// <summary>
		/// Field 2 here, against field 3 in the monster wrapper. Only the number reaches the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"moveInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public MOVE_INFO moveInfo
		{
			get { return _moveInfo; }
			set { _moveInfo = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    /// <summary>
    /// Carries instance ids as a repeated varint field 1. An empty list writes nothing, so a
    /// removal message with no ids and no extension data serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PKS_ZC_INSTANCES_REMOVE")]
    public class PKS_ZC_INSTANCES_REMOVE : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and created up front, so the property is never null and needs no setter. On
        /// read, protobuf-net adds to this existing list, so deserializing into an object already
        /// holding ids appends to them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _instanceList = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// No IsPacked is set, so each id is written with its own key byte. The ids 5, 7 and 300
        /// take 2, 2 and 3 bytes, seven in total, since 300 needs a two-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"instanceList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> instanceList
        {
            get { return _instanceList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same first two fields as the monster wrapper, info and isBorn, with no movement part, so
    /// nothing here is optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PKS_ZC_DERIVE_SIMPLE_INFO")]
    public class PKS_ZC_DERIVE_SIMPLE_INFO : global::ProtoBuf.IExtensible
    {
        private PKS_ZC_DERIVE_INFO _info;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_DERIVE_INFO info
        {
            get { return _info; }
            set { _info = value; }
        }

        private bool _isBorn;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isBorn", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isBorn
        {
            get { return _isBorn; }
            set { _isBorn = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

    /// <summary>
    /// Two required varint fields. itemId 1 and step 2 encode as four bytes: 08 01 10 02, each a
    /// one-byte key followed by a one-byte value.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_DUNGEON_LOTTERY_REWARD")]
    public class PKS_ZC_DUNGEON_LOTTERY_REWARD : global::ProtoBuf.IExtensible
    {
        private int _itemId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
		
        private int _step;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int step
        {
            get { return _step; }
            set { _step = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

	/// <summary>
	/// Fifteen required fields numbered 1 to 15, so every key fits in one byte. The two strings and
	/// the three PKS_ZC_PET sub-messages are length-delimited, and the ints are varints.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CHALLENGER_INFO")]
	public class CHALLENGER_INFO : global::ProtoBuf.IExtensible
	{
		private int _uid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int uid
		{
			get { return _uid; }
			set { _uid = value; }
		}

		private string _name;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Unlike the integer ids around it, jobId is a string, so it is sent as UTF-8 bytes after
		/// a length prefix rather than as a varint.
		/// </summary>
		private string _jobId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"jobId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string jobId
		{
			get { return _jobId; }
			set { _jobId = value; }
		}

		private int _power;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int power
		{
			get { return _power; }
			set { _power = value; }
		}

		private int _level;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}

		private int _rank;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		
		private int _headTop;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"headTop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int headTop
		{
			get { return _headTop; }
			set { _headTop = value; }
		}
		
		private int _headMiddle;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"headMiddle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int headMiddle
		{
			get { return _headMiddle; }
			set { _headMiddle = value; }
		}

		private int _weapon;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int weapon
		{
			get { return _weapon; }
			set { _weapon = value; }
		}

		private int _mount;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"mount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mount
		{
			get { return _mount; }
			set { _mount = value; }
		}

		/// <summary>
		/// The three pet slots are separate required fields rather than a repeated list. A
		/// challenger therefore always has exactly three positions, each its own PKS_ZC_PET at a
		/// fixed number.
		/// </summary>
		private PKS_ZC_PET _petId1;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"petId1", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public PKS_ZC_PET petId1
		{
			get { return _petId1; }
			set { _petId1 = value; }
		}

		private PKS_ZC_PET _petId2;
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"petId2", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public PKS_ZC_PET petId2
		{
			get { return _petId2; }
			set { _petId2 = value; }
		}

		private PKS_ZC_PET _petId3;
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"petId3", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public PKS_ZC_PET petId3
		{
			get { return _petId3; }
			set { _petId3 = value; }
		}

		/// <summary>
		/// Plain required varint like the other ints. A negative value here also costs ten bytes.
		/// </summary>
		private int _root;
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"root", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int root
		{
			get { return _root; }
			set { _root = value; }
		}
		
		private int _campId;
		[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"campId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int campId
		{
			get { return _campId; }
			set { _campId = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Fixed block of three reward type and value pairs plus Stars and Index, all required varints.
	/// There is no list, so a quest with fewer rewards still sends all eight fields, with unused
	/// slots carrying whatever the sender left, zero by default.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PKS_ZC_QUEST_DAILY")]
	public class PKS_ZC_QUEST_DAILY : global::ProtoBuf.IExtensible
	{
		private int _Stars;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Stars
		{
			get { return _Stars; }
			set { _Stars = value; }
		}
		
		private int _RewardType1;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"RewardType1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardType1
		{
			get { return _RewardType1; }
			set { _RewardType1 = value; }
		}
		
		private int _RewardValue1;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"RewardValue1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardValue1
		{
			get { return _RewardValue1; }
			set { _RewardValue1 = value; }
		}
		
		private int _RewardType2;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"RewardType2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardType2
		{
			get { return _RewardType2; }
			set { _RewardType2 = value; }
		}
		
		private int _RewardValue2;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"RewardValue2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardValue2
		{
			get { return _RewardValue2; }
			set { _RewardValue2 = value; }
		}
		
		private int _RewardType3;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"RewardType3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardType3
		{
			get { return _RewardType3; }
			set { _RewardType3 = value; }
		}		
		
		private int _RewardValue3;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"RewardValue3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardValue3
		{
			get { return _RewardValue3; }
			set { _RewardValue3 = value; }
		}
		
		private int _Index;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Index
		{
			get { return _Index; }
			set { _Index = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PKS_ZC_UPDATE_QUESTS")]
	public class PKS_ZC_UPDATE_QUESTS : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Readonly list with no setter, filled by appending on read, so it is never null and
		/// starts empty.
		/// </summary>
		private readonly global::System.Collections.Generic.List<PKS_ZC_QUEST> _UpdateList = new global::System.Collections.Generic.List<PKS_ZC_QUEST>();
		[global::ProtoBuf.ProtoMember(2, Name = @"UpdateList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PKS_ZC_QUEST> UpdateList
		{
			get { return _UpdateList; }
		}

		/// <summary>
		/// Independent of UpdateList. An update with nothing to remove sends no bytes for field 3,
		/// and the reader gets an empty list rather than null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<PKS_ZC_QUEST> _RemoveList = new global::System.Collections.Generic.List<PKS_ZC_QUEST>();
		[global::ProtoBuf.ProtoMember(3, Name = @"RemoveList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PKS_ZC_QUEST> RemoveList
		{
			get { return _RemoveList; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    #region EXT_BROADCAST

    /// <summary>
    /// Every member is an optional sub-message that defaults to null. A sender fills only the parts
    /// it needs, and the rest cost nothing on the wire. A receiver learns what a broadcast holds by
    /// checking each property against null. Several can be non-null in one message, since these are
    /// ordinary optional fields rather than a oneof, and numbers 1 to 15 keep each key to one byte.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_BROADCAST_INFO")]
    public class PKS_ZC_BROADCAST_INFO : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1. Like every member below, a null value is omitted and an absent field reads back
        /// as null.
        /// </summary>
        private PKS_ZC_SKILL_SKILLPROCESS _skillProcess = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skillProcess", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PKS_ZC_SKILL_SKILLPROCESS skillProcess
        {
            get { return _skillProcess; }
            set { _skillProcess = value; }
        }
        private PKS_ZC_CHAR_SIMPLE_INFO _charSimpleInfo = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"charSimpleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PKS_ZC_CHAR_SIMPLE_INFO charSimpleInfo
        {
            get { return _charSimpleInfo; }
            set { _charSimpleInfo = value; }
        }
        private PKS_ZC_BUFFS _buffs = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PKS_ZC_BUFFS buffs
        {
            get { return _buffs; }
            set { _buffs = value; }
        }
        private PKS_ZC_CHARACTER_SKILL _characterSkill = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"characterSkill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PKS_ZC_CHARACTER_SKILL characterSkill
        {
            get { return _characterSkill; }
            set { _characterSkill = value; }
        }
        private PKS_ZC_CHARACTER_ATTACK _attack = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PKS_ZC_CHARACTER_ATTACK attack
        {
            get { return _attack; }
            set { _attack = value; }
        }
        private PKS_ZC_CHARACTER_BUFFDAMAGE _buffDamage = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"buffDamage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PKS_ZC_CHARACTER_BUFFDAMAGE buffDamage
        {
            get { return _buffDamage; }
            set { _buffDamage = value; }
        }
        private PKS_ZC_FieldObject_MOVE _move = null;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"move", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PKS_ZC_FieldObject_MOVE move
        {
            get { return _move; }
            set { _move = value; }
        }
        private PKS_ZC_CHARACTER_STOP _stop = null;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"stop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PKS_ZC_CHARACTER_STOP stop
        {
            get { return _stop; }
            set { _stop = value; }
        }
        /// <summary>
        /// Field 9 embeds the monster wrapper declared above, including its own optional MOVE_INFO,
        /// so a single broadcast can carry a monster's info and its movement together.
        /// </summary>
        private PKS_ZC_MONSTER_SIMPLE_INFO _monsterSimpleInfo = null;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"monsterSimpleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PKS_ZC_MONSTER_SIMPLE_INFO monsterSimpleInfo
        {
            get { return _monsterSimpleInfo; }
            set { _monsterSimpleInfo = value; }
        }
        /// <summary>
        /// Field 10 embeds the pet wrapper, whose move data is at its own field 2.
        /// </summary>
        private PKS_ZC_PET_SIMPLE_INFO _petSimpleInfo = null;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"petSimpleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PKS_ZC_PET_SIMPLE_INFO petSimpleInfo
        {
            get { return _petSimpleInfo; }
            set { _petSimpleInfo = value; }
        }
        /// <summary>
        /// Field 11 embeds the derive wrapper, which has no movement part.
        /// </summary>
        private PKS_ZC_DERIVE_SIMPLE_INFO _deriveSimpleInfo = null;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"deriveSimpleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PKS_ZC_DERIVE_SIMPLE_INFO deriveSimpleInfo
        {
            get { return _deriveSimpleInfo; }
            set { _deriveSimpleInfo = value; }
        }
        /// <summary>
        /// Fields 12 to 15 are the removal counterparts of the entries above. Nothing stops a
        /// sender from setting an info and a removal for the same kind in one message.
        /// </summary>
        private PKS_ZC_CHARACTER_LEAVE _charLeave = null;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"charLeave", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PKS_ZC_CHARACTER_LEAVE charLeave
        {
            get { return _charLeave; }
            set { _charLeave = value; }
        }
        private PKS_ZC_MONSTER_REMOVE _monsterRemove = null;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"monsterRemove", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PKS_ZC_MONSTER_REMOVE monsterRemove
        {
            get { return _monsterRemove; }
            set { _monsterRemove = value; }
        }
        private PKS_ZC_PET_REMOVE _petRemove = null;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"petRemove", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PKS_ZC_PET_REMOVE petRemove
        {
            get { return _petRemove; }
            set { _petRemove = value; }
        }
        private PKS_ZC_DERIVE_REMOVE _deriveRemove = null;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"deriveRemove", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PKS_ZC_DERIVE_REMOVE deriveRemove
        {
            get { return _deriveRemove; }
            set { _deriveRemove = value; }
        }
        /// <summary>
        /// Unknown numbers, such as 16 or higher from a peer with more members, are kept here and
        /// written back out, rather than being dropped.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

    /// <summary>
    /// Three required ints. result has no enum here, so the meaning of its values is set only by
    /// the code that reads and writes it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_KICK_TEAM_MEMBER")]
    public class PKS_ZC_KICK_TEAM_MEMBER : global::ProtoBuf.IExtensible
    {
        private int _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Always written, even when zero, so a reader cannot tell an unset kickUid from an
        /// explicit 0.
        /// </summary>
        private int _kickUid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"kickUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int kickUid
        {
            get { return _kickUid; }
            set { _kickUid = value; }
        }
        private int _captainCamp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"captainCamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int captainCamp
        {
            get { return _captainCamp; }
            set { _captainCamp = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
