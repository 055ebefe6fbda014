/*
 * Describes one team member as seven required fields: uid, name, job, level, hp, max hp and an
 * online flag. It travels nested in PKS_ZC_TEAM_INFO.memberList. NET.GAME_RES.Bind also registers
 * it as a message of its own.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_TEAM_MEMBER")]
	public class PKS_ZC_TEAM_MEMBER : global::ProtoBuf.IExtensible
	{
		private int _uid;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="uid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int uid
		{
			get { return this._uid; }
			set { this._uid = value; }
		}
		/// <summary>
		/// A required string is written with a length prefix. A four-letter ASCII name goes out as
		/// key 0x12, the length 4, then the four bytes.
		/// </summary>
		private string _charName;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="charName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string charName
		{
			get { return this._charName; }
			set { this._charName = value; }
		}
		/// <summary>
		/// The job is sent as text under tag 3, with key 0x1A, not as a numeric id.
		/// </summary>
		private string _job;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="job", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string job
		{
			get { return this._job; }
			set { this._job = value; }
		}
		private int _level;
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return this._level; }
			set { this._level = value; }
		}
		/// <summary>
		/// hp and maxHp are two independent ints. PKS_ZC_TEAM_MEMBER_HP later sends the same pair
		/// for one member, keyed by this uid.
		/// </summary>
		private int _hp;
		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="hp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int hp
		{
			get { return this._hp; }
			set { this._hp = value; }
		}
		private int _maxHp;
		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="maxHp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int maxHp
		{
			get { return this._maxHp; }
			set { this._maxHp = value; }
		}
		/// <summary>
		/// A bool is written as a one-byte varint, 0 or 1, under key 0x38.
		/// </summary>
		private bool _isOnline;
		[global::ProtoBuf.ProtoMember(7, IsRequired=true, Name="isOnline", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public bool isOnline
		{
			get { return this._isOnline; }
			set { this._isOnline = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
