/*
 * Carries a player's uid, name, jobId, level, root and power under tags 1 to 6, all required.
 * PKS_ZC_PLAYER_NEARBY holds a list of these, and PKS_ZC_SEARCH_FRIEND_INFO embeds one.
 */
using System;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="STRANGE_SIMPLE_INFO")]
	public class STRANGE_SIMPLE_INFO : global::ProtoBuf.IExtensible
	{
		
		private int _uid;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="uid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int uid
		{
			get { return this._uid; }
			set { this._uid = value; }
		}
		private string _name;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="name", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return this._name; }
			set { this._name = value; }
		}
		private string _jobId;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="jobId", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string jobId
		{
			get { return this._jobId; }
			set { this._jobId = value; }
		}
		private int _level;
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return this._level; }
			set { this._level = value; }
		}
		private int _root;
		/// <summary>
		/// root is tag 5 and power is tag 6, as in FRIEND_SIMPLE_INFO but unlike
		/// PKS_ZC_FRIEND_DETAIL, where power is tag 5 and root is tag 12.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="root", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int root
		{
			get { return this._root; }
			set { this._root = value; }
		}
		private int _power;
		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="power", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int power
		{
			get { return this._power; }
			set { this._power = value; }
		}
		/// <summary>
		/// Receives any tags this class does not declare, such as tags 7 to 11 when a
		/// FRIEND_SIMPLE_INFO payload is read through this contract.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
	}
}
