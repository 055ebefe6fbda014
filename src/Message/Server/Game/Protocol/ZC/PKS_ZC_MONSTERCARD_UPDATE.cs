/*
 * Carries changes to a card collection. CardList and EquipList hold full PKS_ZC_MONSTERCARD_ITEM
 * entries, while CardRemoveList and EquipRemoveList hold only int keys. All four are readonly
 * lists created empty, so a reader never sees null, and an absent field just leaves its list
 * empty.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_MONSTERCARD_UPDATE")]
	public class PKS_ZC_MONSTERCARD_UPDATE : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A get-only list: protobuf-net fills it by adding to the existing instance, and writes
		/// each card as its own length-delimited field 1 entry. An empty list writes nothing.
		/// </summary>
		private readonly List<PKS_ZC_MONSTERCARD_ITEM> _CardList = new List<PKS_ZC_MONSTERCARD_ITEM>();
		[global::ProtoBuf.ProtoMember(1, Name="CardList", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<PKS_ZC_MONSTERCARD_ITEM> CardList
		{
			get { return this._CardList; }
		}
		private readonly List<PKS_ZC_MONSTERCARD_ITEM> _EquipList = new List<PKS_ZC_MONSTERCARD_ITEM>();
		[global::ProtoBuf.ProtoMember(2, Name="EquipList", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<PKS_ZC_MONSTERCARD_ITEM> EquipList
		{
			get { return this._EquipList; }
		}
		private readonly List<int> _CardRemoveList = new List<int>();
		/// <summary>
		/// Not packed, so each int gets its own tag. Removing three cards encodes three separate
		/// field 3 entries.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name="CardRemoveList", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> CardRemoveList
		{
			get { return this._CardRemoveList; }
		}
		private readonly List<int> _EquipRemoveList = new List<int>();
		[global::ProtoBuf.ProtoMember(4, Name="EquipRemoveList", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> EquipRemoveList
		{
			get { return this._EquipRemoveList; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
