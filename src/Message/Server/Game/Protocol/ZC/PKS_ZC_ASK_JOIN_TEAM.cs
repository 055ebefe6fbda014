/*
 * Carries an applicant's uid, name and level as required fields 1 to 3 of a protobuf-net message,
 * mirroring the captain fields of the invite message.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_ASK_JOIN_TEAM")]
	public class PKS_ZC_ASK_JOIN_TEAM : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Defaults to 0, and because the field is required, that 0 is still sent.
		/// </summary>
		private int _applyUid;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="applyUid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int applyUid
		{
			get { return this._applyUid; }
			set { this._applyUid = value; }
		}
		/// <summary>
		/// Null until assigned, since no initializer is given.
		/// </summary>
		private string _applyName;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="applyName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string applyName
		{
			get { return this._applyName; }
			set { this._applyName = value; }
		}
		/// <summary>
		/// A varint-encoded level; field 3 is the last number in use, so a new field would take 4
		/// or above.
		/// </summary>
		private int _applyLevel;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="applyLevel", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int applyLevel
		{
			get { return this._applyLevel; }
			set { this._applyLevel = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
