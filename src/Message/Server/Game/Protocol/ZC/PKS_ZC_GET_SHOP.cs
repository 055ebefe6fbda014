/*
 * Carries one shop's state: a shop_type, two repeated int lists named item_list and isbuy, and a
 * RefreshCount. Its tags and types match PKS_ZC_OPEN_SHOP field for field, and the contract name
 * is not part of the bytes, so the same payload decodes under either contract.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_GET_SHOP")]
	public class PKS_ZC_GET_SHOP : global::ProtoBuf.IExtensible
	{
		private int _shop_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="shop_type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int shop_type
		{
			get { return this._shop_type; }
			set { this._shop_type = value; }
		}
		private readonly List<int> _item_list = new List<int>();
		/// <summary>
		/// Without IsPacked, a repeated int is written as one tag-and-varint pair per element;
		/// three items therefore cost three tag bytes plus their three values.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="item_list", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> item_list
		{
			get { return this._item_list; }
		}
		
		/// <summary>
		/// isbuy is a separate repeated field, and nothing in this class ties its length or order
		/// to item_list.
		/// </summary>
		private readonly List<int> _isbuy = new List<int>();
		[global::ProtoBuf.ProtoMember(3, Name="isbuy", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> isbuy
		{
			get { return this._isbuy; }
		}
		
		private int _RefreshCount;
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="RefreshCount", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int RefreshCount
		{
			get { return this._RefreshCount; }
			set { this._RefreshCount = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
	}
}
