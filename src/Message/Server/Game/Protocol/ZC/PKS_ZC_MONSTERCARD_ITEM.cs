/*
 * Describes one monster card with four required int fields, and is the element type of both item
 * lists in PKS_ZC_MONSTERCARD_UPDATE. Every encode writes all four tags, 1 through 4.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// One monster card; CardSlot is its equip slot, 0 to 5.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_MONSTERCARD_ITEM")]
	public class PKS_ZC_MONSTERCARD_ITEM : global::ProtoBuf.IExtensible
	{
		private int _CardUid;
		/// <summary>
		/// Required, so the uid is written even when 0. A reader cannot tell an unset uid from a
		/// uid of 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="CardUid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int CardUid
		{
			get { return this._CardUid; }
			set { this._CardUid = value; }
		}
		private int _CardId;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="CardId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int CardId
		{
			get { return this._CardId; }
			set { this._CardId = value; }
		}
		private int _CardExp;
		/// <summary>
		/// Plain twos-complement varint: experience values 0 to 127 take one byte and 128 takes two
		/// (80 01).
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="CardExp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int CardExp
		{
			get { return this._CardExp; }
			set { this._CardExp = value; }
		}
		private int _CardSlot;
		/// <summary>
		/// The range 0 to 5 is not checked here, so any int is accepted. Slots 0 to 5 encode in one
		/// byte each, while a negative slot would take ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="CardSlot", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int CardSlot
		{
			get { return this._CardSlot; }
			set { this._CardSlot = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
