/*
 * Sends a captain's uid, name and level as three required fields of a protobuf-net message. Each
 * is written even when zero, and the string has no initializer, so it is null until assigned.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_ASK_INVITE_JOIN_TEAM")]
	public class PKS_ZC_ASK_INVITE_JOIN_TEAM : global::ProtoBuf.IExtensible
	{
		private int _captainUid;
		/// <summary>
		/// Field 1 is a varint, and IsRequired keeps a uid of 0 on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="captainUid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int captainUid
		{
			get { return this._captainUid; }
			set { this._captainUid = value; }
		}
		private string _captainName;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="captainName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string captainName
		{
			get { return this._captainName; }
			set { this._captainName = value; }
		}
		/// <summary>
		/// Field 3 follows the name, so the two ints are not adjacent on the wire.
		/// </summary>
		private int _captainLevel;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="captainLevel", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int captainLevel
		{
			get { return this._captainLevel; }
			set { this._captainLevel = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
