/*
 * Reports an item upgrade: a RESULT code, the upgraded item as PKS_ZC_ITEM, removed item ids, gold
 * left, the cost and a result_type string, at tags 1 to 6. The card property carries tag 2, ahead
 * of removed_item_list at tag 3, unlike PKS_ZC_ITEM_EVOLUTION where the list is tag 2. Everything
 * but the id list is marked required.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoContract(Name="PKS_ZC_ITEM_UPGRADE")]
	public class PKS_ZC_ITEM_UPGRADE : IExtensible
	{
		/// <summary>
		/// Defaults to SUCCESS (0); failures must be set explicitly.
		/// </summary>
		private PKS_ZC_ITEM_UPGRADE.RESULT _result;
		
		/// <summary>
		/// Unpacked repeated ints: removing ids 5 and 9 writes two tag-and-varint pairs, and an
		/// empty list means no bytes.
		/// </summary>
		private readonly List<int> _removed_item_list = new List<int>();
		
		private PKS_ZC_ITEM _card;
		
		private int _left_gold;
		
		private int _cost;
		
		private string _result_type;
		
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		[ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.TwosComplement)]
		public PKS_ZC_ITEM_UPGRADE.RESULT result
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
		
		[ProtoMember(2, IsRequired=true, Name="card", DataFormat=DataFormat.Default)]
		public PKS_ZC_ITEM card
		{
			get
			{
				return this._card;
			}
			set
			{
				this._card = value;
			}
		}
		
		[ProtoMember(3, Name="removed_item_list", DataFormat=DataFormat.TwosComplement)]
		public List<int> removed_item_list
		{
			get
			{
				return this._removed_item_list;
			}
		}
		
		[ProtoMember(4, IsRequired=true, Name="left_gold", DataFormat=DataFormat.TwosComplement)]
		public int left_gold
		{
			get
			{
				return this._left_gold;
			}
			set
			{
				this._left_gold = value;
			}
		}
		
		[ProtoMember(5, IsRequired=true, Name="cost", DataFormat=DataFormat.TwosComplement)]
		public int cost
		{
			get
			{
				return this._cost;
			}
			set
			{
				this._cost = value;
			}
		}
		
		[ProtoMember(6, IsRequired=true, Name="result_type", DataFormat=DataFormat.Default)]
		public string result_type
		{
			get
			{
				return this._result_type;
			}
			set
			{
				this._result_type = value;
			}
		}
		/// <summary>
		/// Codes here are numbered 0 to 5 and do not match PKS_ZC_ITEM_EVOLUTION.RESULT:
		/// FAILED_NOHAVE_RECIPE_ITEM is 2 here but 4 there, so the two enums must not be cast into
		/// each other.
		/// </summary>
		[ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			[ProtoEnum(Name="SUCCESS", Value=0)]
			SUCCESS,
			[ProtoEnum(Name="FAILED_NOHAVE_TARGET_ITEM", Value=1)]
			FAILED_NOHAVE_TARGET_ITEM,
			[ProtoEnum(Name="FAILED_NOHAVE_RECIPE_ITEM", Value=2)]
			FAILED_NOHAVE_RECIPE_ITEM,
			[ProtoEnum(Name="FAILED_EQUIPED_RECIPE_ITEM", Value=3)]
			FAILED_EQUIPED_RECIPE_ITEM,
			[ProtoEnum(Name="FAILED_NOTENOUGH_GOLD", Value=4)]
			FAILED_NOTENOUGH_GOLD,
			[ProtoEnum(Name="FAILED_MAX_LEVEL", Value=5)]
			FAILED_MAX_LEVEL
		}
	}
}
