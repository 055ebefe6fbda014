/*
 * Profile summary of one player sent to the client, holding an int uid, a name, a job id, a level
 * and a power value, all required under tags 1 to 5.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_PLAYER_DETAIL_INFO")]
	public class PKS_ZC_PLAYER_DETAIL_INFO : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// This uid is a 32-bit int, whereas pet uids elsewhere in this namespace are ulong, so the
		/// two do not mix without conversion.
		/// </summary>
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
		/// <summary>
		/// jobId is carried as a string, not an int, so readers compare it as text.
		/// </summary>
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
		private int _power;
		/// <summary>
		/// Negative values are legal for an int field, but under TwosComplement each one costs ten
		/// bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="power", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int power
		{
			get { return this._power; }
			set { this._power = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
