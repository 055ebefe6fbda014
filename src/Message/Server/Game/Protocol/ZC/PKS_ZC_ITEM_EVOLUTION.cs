/*
 * Reports the outcome of an item evolution: a RESULT code, ids in removed_item_list, the gold
 * left, a PKS_ZC_CARD reward and a result_type string, as tags 1 to 5. removed_item_list is the
 * only member not marked required and writes nothing when empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoContract(Name="PKS_ZC_ITEM_EVOLUTION")]
	public class PKS_ZC_ITEM_EVOLUTION : IExtensible
	{
		/// <summary>
		/// Starts as SUCCESS, the zero member, so a response built for a failure must set this
		/// explicitly or it is sent as a success.
		/// </summary>
		private PKS_ZC_ITEM_EVOLUTION.RESULT _result;
		
		private readonly List<int> _removed_item_list = new List<int>();
		
		private int _left_gold;
		
		private PKS_ZC_CARD _reward_item;
		
		private string _result_type;
		
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		[ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.TwosComplement)]
		public PKS_ZC_ITEM_EVOLUTION.RESULT result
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
		
		[ProtoMember(2, Name="removed_item_list", DataFormat=DataFormat.TwosComplement)]
		public List<int> removed_item_list
		{
			get
			{
				return this._removed_item_list;
			}
		}
		
		[ProtoMember(3, IsRequired=true, Name="left_gold", DataFormat=DataFormat.TwosComplement)]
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
		
		/// <summary>
		/// A nested message field; it stays null until assigned.
		/// </summary>
		[ProtoMember(4, IsRequired=true, Name="reward_item", DataFormat=DataFormat.Default)]
		public PKS_ZC_CARD reward_item
		{
			get
			{
				return this._reward_item;
			}
			set
			{
				this._reward_item = value;
			}
		}
		
		[ProtoMember(5, IsRequired=true, Name="result_type", DataFormat=DataFormat.Default)]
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
		/// Each failure case has its own code from 1 to 7, e.g. FAILED_NOTENOUGH_GOLD is sent as
		/// varint 6; these numbers differ from the same-named codes in PKS_ZC_ITEM_UPGRADE.RESULT,
		/// where FAILED_NOTENOUGH_GOLD is 4.
		/// </summary>
		[ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			[ProtoEnum(Name="SUCCESS", Value=0)]
			SUCCESS,
			[ProtoEnum(Name="FAILED_NOHAVE_TARGET_ITEM", Value=1)]
			FAILED_NOHAVE_TARGET_ITEM,
			[ProtoEnum(Name="FAILED_EQUIPED_TARGET_ITEM", Value=2)]
			FAILED_EQUIPED_TARGET_ITEM,
			[ProtoEnum(Name="FAILED_NOTMAXLEVEL_TARGET_ITEM", Value=3)]
			FAILED_NOTMAXLEVEL_TARGET_ITEM,
			[ProtoEnum(Name="FAILED_NOHAVE_RECIPE_ITEM", Value=4)]
			FAILED_NOHAVE_RECIPE_ITEM,
			[ProtoEnum(Name="FAILED_EQUIPED_RECIPE_ITEM", Value=5)]
			FAILED_EQUIPED_RECIPE_ITEM,
			[ProtoEnum(Name="FAILED_NOTENOUGH_GOLD", Value=6)]
			FAILED_NOTENOUGH_GOLD,
			[ProtoEnum(Name="FAILED_DISABLE_EVOLUTION_ITEM", Value=7)]
			FAILED_DISABLE_EVOLUTION_ITEM
		}
	}
}
