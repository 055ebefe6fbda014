/*
 * Defines protobuf-net message contracts for ability books and the replies around them: a wrapped
 * ability type code, an attribute entry pairing that type with a count and a color, a book with a
 * position and three entries, and replies for recasting, listing, slot opening and pet resources.
 * Attribute entries nest in books and books nest in the recast and listing replies, so one reply
 * carries whole trees as embedded messages. Each class keeps undeclared fields in an extension
 * object. The three slot-opening replies share one layout and one set of codes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoContract(Name="PKS_ZC_AbilityType")]
	public class PKS_ZC_AbilityType : IExtensible
	{
		
		private PKS_ZC_AbilityType.RESULT _AbilityType;
		/// <summary>
		/// The enum is wrapped in its own message, so each use, such as the type of an attribute
		/// entry, costs an embedded message around one varint rather than a bare varint.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="AbilityType", DataFormat=DataFormat.TwosComplement)]
		public PKS_ZC_AbilityType.RESULT AbilityType
		{
			get
			{
				return this._AbilityType;
			}
			set
			{
				this._AbilityType = value;
			}
		}


		[ProtoContract(Name="RESULT")]
		public enum RESULT
		{

			/// <summary>
			/// Twenty-two codes take values 0 to 21 in declaration order; IS_OPEN and IS_CLOSED sit
			/// in the same enum as the stat codes, so this one field can carry either kind of
			/// value.
			/// </summary>
			[ProtoEnum(Name="PRO_GROWTH", Value=0)]
			PRO_GROWTH,
			[ProtoEnum(Name="PRO_STRENGHTH", Value=1)]
			PRO_STRENGHTH,
			[ProtoEnum(Name="PRO_ARTIFICE", Value=2)]
			PRO_ARTIFICE,
			[ProtoEnum(Name="PRO_RESISTANCE", Value=3)]
			PRO_RESISTANCE,
			[ProtoEnum(Name="PRO_ENDURANCE", Value=4)]
			PRO_ENDURANCE,
			[ProtoEnum(Name="PRO_AGILITY", Value=5)]
			PRO_AGILITY,
			[ProtoEnum(Name="PRO_LUCK", Value=6)]
			PRO_LUCK,
			[ProtoEnum(Name="PRO_MAX_HP", Value=7)]
			PRO_MAX_HP,
			[ProtoEnum(Name="PRO_PHY_ATK", Value=8)]
			PRO_PHY_ATK,
			[ProtoEnum(Name="PRO_PHY_DEF", Value=9)]
			PRO_PHY_DEF,
			[ProtoEnum(Name="PRO_MGC_ATK", Value=10)]
			PRO_MGC_ATK,
			[ProtoEnum(Name="PRO_MGC_DEF", Value=11)]
			PRO_MGC_DEF,
			[ProtoEnum(Name="PRO_PHY_PURE_ATK", Value=12)]
			PRO_PHY_PURE_ATK,
			[ProtoEnum(Name="PRO_MGC_PURE_ATK", Value=13)]
			PRO_MGC_PURE_ATK,
			[ProtoEnum(Name="PRO_PHY_HIT", Value=14)]
			PRO_PHY_HIT,
			[ProtoEnum(Name="PRO_PHY_DODGE", Value=15)]
			PRO_PHY_DODGE,
			[ProtoEnum(Name="PRO_MGC_HIT", Value=16)]
			PRO_MGC_HIT,
			[ProtoEnum(Name="PRO_MGC_DODGE", Value=17)]
			PRO_MGC_DODGE,
			[ProtoEnum(Name="PRO_CRIT", Value=18)]
			PRO_CRIT,
			[ProtoEnum(Name="PRO_TENACITY", Value=19)]
			PRO_TENACITY,
			[ProtoEnum(Name="IS_OPEN", Value=20)]
			IS_OPEN,
			[ProtoEnum(Name="IS_CLOSED", Value=21)]
			IS_CLOSED
		}
		#region IExtensible
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}


	[Serializable, ProtoContract(Name="PKS_ZC_AbiltyAttribute")]
	public class PKS_ZC_AbiltyAttribute : IExtensible
	{
		

		private PKS_ZC_AbilityType _type;
		/// <summary>
		/// Field 1 holds an embedded PKS_ZC_AbilityType message rather than the enum itself, so the
		/// code is reached through type.AbilityType.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="type", DataFormat=DataFormat.Default)]
		public PKS_ZC_AbilityType type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}


		private int _count;
		/// <summary>
		/// count and color are required ints, so each is written even at zero, and under
		/// TwosComplement a negative value takes ten bytes.
		/// </summary>
		[ProtoMember(2, IsRequired=true, Name="count", DataFormat=DataFormat.TwosComplement)]
		public int count
		{
			get
			{
				return this._count;
			}
			set
			{
				this._count = value;
			}
		}


		private int _color;
		[ProtoMember(3, IsRequired=true, Name="color", DataFormat=DataFormat.TwosComplement)]
		public int color
		{
			get
			{
				return this._color;
			}
			set
			{
				this._color = value;
			}
		}
		#region IExtensible
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}

	[Serializable, ProtoContract(Name="PKS_ZC_AbilityBook")]
	public class PKS_ZC_AbilityBook : IExtensible
	{



		/// <summary>
		/// positionid is field 1 here with the entries in fields 2 to 4, while the slot-opening
		/// replies put their result first and shift these members to fields 2 to 5, so a book and a
		/// slot reply are not wire-compatible though they hold the same data.
		/// </summary>
		private int _positionid;
		[ProtoMember(1, IsRequired=true, Name="positionid", DataFormat=DataFormat.TwosComplement)]
		public int positionid
		{
			get
			{
				return this._positionid;
			}
			set
			{
				this._positionid = value;
			}
		}


		/// <summary>
		/// A1, A2 and A3 are three separate embedded messages rather than a repeated field, so a
		/// book has three named slots and a fourth would need a new field number.
		/// </summary>
		private PKS_ZC_AbiltyAttribute _A1;
		[ProtoMember(2, IsRequired=true, Name="A1", DataFormat=DataFormat.Default)]
		public PKS_ZC_AbiltyAttribute A1
		{
			get
			{
				return this._A1;
			}
			set
			{
				this._A1 = value;
			}
		}


		private PKS_ZC_AbiltyAttribute _A2;
		[ProtoMember(3, IsRequired=true, Name="A2", DataFormat=DataFormat.Default)]
		public PKS_ZC_AbiltyAttribute A2
		{
			get
			{
				return this._A2;
			}
			set
			{
				this._A2 = value;
			}
		}


		private PKS_ZC_AbiltyAttribute _A3;
		[ProtoMember(4, IsRequired=true, Name="A3", DataFormat=DataFormat.Default)]
		public PKS_ZC_AbiltyAttribute A3
		{
			get
			{
				return this._A3;
			}
			set
			{
				this._A3 = value;
			}
		}


		private int _recastResultNum;
		[ProtoMember(5, IsRequired=true, Name="recastResultNum", DataFormat=DataFormat.TwosComplement)]
		public int recastResultNum
		{
			get
			{
				return this._recastResultNum;
			}
			set
			{
				this._recastResultNum = value;
			}
		}


		private PKS_ZC_AbilityBook.Result _result;
		[ProtoMember(6, IsRequired=true, Name="result", DataFormat=DataFormat.TwosComplement)]
		public PKS_ZC_AbilityBook.Result result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}


		/// <summary>
		/// This enum is named Result rather than RESULT, and its numbers differ from the pet codes:
		/// NOT_ENOUGH_MATERIAL is 1 and NOT_ENOUGH_VIRTUE is 2 here, while PKS_ZC_PetBuy uses 3 and
		/// 1.
		/// </summary>
		[ProtoContract(Name="Result")]
		public enum Result
		{

			[ProtoEnum(Name="SUCCESS", Value=0)]
			SUCCESS,
			[ProtoEnum(Name="NOT_ENOUGH_MATERIAL", Value=1)]
			NOT_ENOUGH_MATERIAL,
			[ProtoEnum(Name="NOT_ENOUGH_VIRTUE", Value=2)]
			NOT_ENOUGH_VIRTUE,
			[ProtoEnum(Name="NEED_COMBINE", Value=3)]
			NEED_COMBINE
		}
		#region IExtensible
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}


	[Serializable, ProtoContract(Name="PKS_ZC_RecastResult")]
	public class PKS_ZC_RecastResult : IExtensible
	{

		private PKS_ZC_RecastResult.RESULT _result;
		[ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.TwosComplement)]
		public PKS_ZC_RecastResult.RESULT result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}


		/// <summary>
		/// Repeated field 2 carries one embedded message per book; an empty list writes nothing,
		/// and decoding into a reused instance appends to the books already held.
		/// </summary>
		private readonly List<PKS_ZC_AbilityBook> _books = new List<PKS_ZC_AbilityBook>();
		[ProtoMember(2, Name="books", DataFormat=DataFormat.Default)]
		public List<PKS_ZC_AbilityBook> books
		{
			get
			{
				return this._books;
			}
		}


		/// <summary>
		/// Required, so the diamond cost is written even when it is zero.
		/// </summary>
		private int _require_diamond;
		[ProtoMember(3, IsRequired=true, Name="require_diamond", DataFormat=DataFormat.TwosComplement)]
		public int require_diamond
		{
			get
			{
				return this._require_diamond;
			}
			set
			{
				this._require_diamond = value;
			}
		}


		[ProtoContract(Name="RESULT")]
		public enum RESULT
		{

			[ProtoEnum(Name="SUCCESS", Value=0)]
			SUCCESS,
			/// <summary>
			/// Two codes carry a success name, SUCCESS at 0 and CHOOSE_SUCCESS at 1, so a test
			/// written as result == SUCCESS does not match CHOOSE_SUCCESS.
			/// </summary>
			[ProtoEnum(Name="CHOOSE_SUCCESS", Value=1)]
			CHOOSE_SUCCESS,
			[ProtoEnum(Name="NOT_BOOK_EXIST", Value=2)]
			NOT_BOOK_EXIST,
			[ProtoEnum(Name="NOT_ENOUGH_INTELLIGENCE", Value=3)]
			NOT_ENOUGH_INTELLIGENCE,
			[ProtoEnum(Name="NOT_ENOUGH_DIAMOND", Value=4)]
			NOT_ENOUGH_DIAMOND,
			[ProtoEnum(Name="FAIL_UNKNOWN", Value=5)]
			FAIL_UNKNOWN
		}
		#region IExtensible
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}


	[Serializable, ProtoContract(Name="PKS_ZC_EnterWordAbilityBooksInfo")]
	public class PKS_ZC_EnterWordAbilityBooksInfo : IExtensible
	{

		/// <summary>
		/// Holds only the repeated books in field 1, with the same append-on-decode behaviour as
		/// the recast reply's list; with no books and no stored extension fields the message
		/// encodes to zero bytes.
		/// </summary>
		private readonly List<PKS_ZC_AbilityBook> _books = new List<PKS_ZC_AbilityBook>();
		[ProtoMember(1, Name="books", DataFormat=DataFormat.Default)]
		public List<PKS_ZC_AbilityBook> books
		{
			get
			{
				return this._books;
			}
		}
		#region IExtensible
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}


	[Serializable, ProtoContract(Name="PKS_ZC_PetResource")]
	public class PKS_ZC_PetResource : IExtensible
	{
		


		private int _petTypeId;
		[ProtoMember(1, IsRequired=true, Name="petTypeId", DataFormat=DataFormat.TwosComplement)]
		public int petTypeId
		{
			get
			{
				return this._petTypeId;
			}
			set
			{
				this._petTypeId = value;
			}
		}


		/// <summary>
		/// Resources is repeated field 2, one embedded PKS_ZC_Coin per entry, between the required
		/// petTypeId and Multiples; with an empty list only fields 1 and 3 are sent.
		/// </summary>
		private readonly List<PKS_ZC_Coin> _Resources = new List<PKS_ZC_Coin>();
		[ProtoMember(2, Name="Resources", DataFormat=DataFormat.Default)]
		public List<PKS_ZC_Coin> Resources
		{
			get
			{
				return this._Resources;
			}
		}


		/// <summary>
		/// Multiples is required, so a value of 0 is still written, as tag byte 0x18 (field 3,
		/// varint) followed by 0x00.
		/// </summary>
		private int _Multiples;
		[ProtoMember(3, IsRequired=true, Name="Multiples", DataFormat=DataFormat.TwosComplement)]
		public int Multiples
		{
			get
			{
				return this._Multiples;
			}
			set
			{
				this._Multiples = value;
			}
		}
		#region IExtensible
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}

	[Serializable, ProtoContract(Name="PKS_ZC_PetResourcesList")]
	public class PKS_ZC_PetResourcesList : IExtensible
	{

		/// <summary>
		/// Each entry is a whole PKS_ZC_PetResource, so one reply carries resources for several pet
		/// types in the order the sender adds them; nothing here rejects two entries with the same
		/// petTypeId.
		/// </summary>
		private readonly List<PKS_ZC_PetResource> _ResourcesList = new List<PKS_ZC_PetResource>();
		[ProtoMember(1, Name="ResourcesList", DataFormat=DataFormat.Default)]
		public List<PKS_ZC_PetResource> ResourcesList
		{
			get
			{
				return this._ResourcesList;
			}
		}
		#region IExtensible
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}


	[Serializable, ProtoContract(Name="PKS_ZC_AbilityOpenSlot2")]
	public class PKS_ZC_AbilityOpenSlot2 : IExtensible
	{

		/// <summary>
		/// The result code is field 1, so its tag is 0x08 as in the other replies, and the book's
		/// position follows in field 2.
		/// </summary>
		private PKS_ZC_AbilityOpenSlot2.RESULT _result;
		[ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.TwosComplement)]
		public PKS_ZC_AbilityOpenSlot2.RESULT result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}


		private int _positionid;
		[ProtoMember(2, IsRequired=true, Name="positionid", DataFormat=DataFormat.TwosComplement)]
		public int positionid
		{
			get
			{
				return this._positionid;
			}
			set
			{
				this._positionid = value;
			}
		}


		private PKS_ZC_AbiltyAttribute _A1;
		[ProtoMember(3, IsRequired=true, Name="A1", DataFormat=DataFormat.Default)]
		public PKS_ZC_AbiltyAttribute A1
		{
			get
			{
				return this._A1;
			}
			set
			{
				this._A1 = value;
			}
		}


		private PKS_ZC_AbiltyAttribute _A2;
		[ProtoMember(4, IsRequired=true, Name="A2", DataFormat=DataFormat.Default)]
		public PKS_ZC_AbiltyAttribute A2
		{
			get
			{
				return this._A2;
			}
			set
			{
				this._A2 = value;
			}
		}


		private PKS_ZC_AbiltyAttribute _A3;
		[ProtoMember(5, IsRequired=true, Name="A3", DataFormat=DataFormat.Default)]
		public PKS_ZC_AbiltyAttribute A3
		{
			get
			{
				return this._A3;
			}
			set
			{
				this._A3 = value;
			}
		}


		[ProtoContract(Name="RESULT")]
		public enum RESULT
		{

			/// <summary>
			/// All three slot-opening replies use these four codes with the same numbers, but each
			/// declares its own nested enum, so a value must be cast to move between them.
			/// </summary>
			[ProtoEnum(Name="SUCCESS", Value=0)]
			SUCCESS,
			[ProtoEnum(Name="NOT_ENOUGH_DIAMOND", Value=1)]
			NOT_ENOUGH_DIAMOND,
			[ProtoEnum(Name="NOT_BOOK_EXIST", Value=2)]
			NOT_BOOK_EXIST,
			[ProtoEnum(Name="ALREADY_OPEN", Value=3)]
			ALREADY_OPEN
		}
		#region IExtensible
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}


	[Serializable, ProtoContract(Name="PKS_ZC_AbilityOpenSlot3")]
	public class PKS_ZC_AbilityOpenSlot3 : IExtensible
	{
		

		/// <summary>
		/// Identical in layout to PKS_ZC_AbilityOpenSlot2, so encoded bytes of one decode cleanly
		/// as the other and the receiver must know which reply it expects from outside the bytes.
		/// </summary>
		private PKS_ZC_AbilityOpenSlot3.RESULT _result;
		[ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.TwosComplement)]
		public PKS_ZC_AbilityOpenSlot3.RESULT result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}


		private int _positionid;
		[ProtoMember(2, IsRequired=true, Name="positionid", DataFormat=DataFormat.TwosComplement)]
		public int positionid
		{
			get
			{
				return this._positionid;
			}
			set
			{
				this._positionid = value;
			}
		}


		private PKS_ZC_AbiltyAttribute _A1;
		[ProtoMember(3, IsRequired=true, Name="A1", DataFormat=DataFormat.Default)]
		public PKS_ZC_AbiltyAttribute A1
		{
			get
			{
				return this._A1;
			}
			set
			{
				this._A1 = value;
			}
		}


		private PKS_ZC_AbiltyAttribute _A2;
		[ProtoMember(4, IsRequired=true, Name="A2", DataFormat=DataFormat.Default)]
		public PKS_ZC_AbiltyAttribute A2
		{
			get
			{
				return this._A2;
			}
			set
			{
				this._A2 = value;
			}
		}


		private PKS_ZC_AbiltyAttribute _A3;
		[ProtoMember(5, IsRequired=true, Name="A3", DataFormat=DataFormat.Default)]
		public PKS_ZC_AbiltyAttribute A3
		{
			get
			{
				return this._A3;
			}
			set
			{
				this._A3 = value;
			}
		}


		[ProtoContract(Name="RESULT")]
		public enum RESULT
		{

			[ProtoEnum(Name="SUCCESS", Value=0)]
			SUCCESS,
			[ProtoEnum(Name="NOT_ENOUGH_DIAMOND", Value=1)]
			NOT_ENOUGH_DIAMOND,
			[ProtoEnum(Name="NOT_BOOK_EXIST", Value=2)]
			NOT_BOOK_EXIST,
			[ProtoEnum(Name="ALREADY_OPEN", Value=3)]
			ALREADY_OPEN
		}
		#region IExtensible
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}


	[Serializable, ProtoContract(Name="PKS_ZC_AbilityOpenSlot2And3")]
	public class PKS_ZC_AbilityOpenSlot2And3 : IExtensible
	{

		/// <summary>
		/// The same layout again, for opening both slots at once; its bytes cannot be told apart
		/// from either single-slot reply.
		/// </summary>
		private PKS_ZC_AbilityOpenSlot2And3.RESULT _result;
		[ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.TwosComplement)]
		public PKS_ZC_AbilityOpenSlot2And3.RESULT result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}


		private int _positionid;
		[ProtoMember(2, IsRequired=true, Name="positionid", DataFormat=DataFormat.TwosComplement)]
		public int positionid
		{
			get
			{
				return this._positionid;
			}
			set
			{
				this._positionid = value;
			}
		}


		private PKS_ZC_AbiltyAttribute _A1;
		[ProtoMember(3, IsRequired=true, Name="A1", DataFormat=DataFormat.Default)]
		public PKS_ZC_AbiltyAttribute A1
		{
			get
			{
				return this._A1;
			}
			set
			{
				this._A1 = value;
			}
		}


		private PKS_ZC_AbiltyAttribute _A2;
		[ProtoMember(4, IsRequired=true, Name="A2", DataFormat=DataFormat.Default)]
		public PKS_ZC_AbiltyAttribute A2
		{
			get
			{
				return this._A2;
			}
			set
			{
				this._A2 = value;
			}
		}


		private PKS_ZC_AbiltyAttribute _A3;
		[ProtoMember(5, IsRequired=true, Name="A3", DataFormat=DataFormat.Default)]
		public PKS_ZC_AbiltyAttribute A3
		{
			get
			{
				return this._A3;
			}
			set
			{
				this._A3 = value;
			}
		}


		[ProtoContract(Name="RESULT")]
		public enum RESULT
		{

			[ProtoEnum(Name="SUCCESS", Value=0)]
			SUCCESS,
			[ProtoEnum(Name="NOT_ENOUGH_DIAMOND", Value=1)]
			NOT_ENOUGH_DIAMOND,
			[ProtoEnum(Name="NOT_BOOK_EXIST", Value=2)]
			NOT_BOOK_EXIST,
			[ProtoEnum(Name="ALREADY_OPEN", Value=3)]
			ALREADY_OPEN
		}
		#region IExtensible
		private IExtension extensionObject;
		/// <summary>
		/// As in every contract here, the store is created on first request, so only messages that
		/// actually met undeclared fields carry one forward on re-encode.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}
}
