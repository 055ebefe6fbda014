/*
 * Sends a fresh hp and max hp for one team member, named by memberUid. All three fields are
 * required ints. It carries the same pair as PKS_ZC_TEAM_MEMBER without the rest of the member's
 * record.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_TEAM_MEMBER_HP")]
	public class PKS_ZC_TEAM_MEMBER_HP : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// This holds the same value as PKS_ZC_TEAM_MEMBER.uid, so the member has to be looked up
		/// by it.
		/// </summary>
		private int _memberUid;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="memberUid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int memberUid
		{
			get { return this._memberUid; }
			set { this._memberUid = value; }
		}
		/// <summary>
		/// Under TwosComplement an hp of 250 takes two bytes, 0xFA 0x01, while a negative hp would
		/// take ten.
		/// </summary>
		private int _hp;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="hp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int hp
		{
			get { return this._hp; }
			set { this._hp = value; }
		}
		private int _maxHp;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="maxHp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int maxHp
		{
			get { return this._maxHp; }
			set { this._maxHp = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
