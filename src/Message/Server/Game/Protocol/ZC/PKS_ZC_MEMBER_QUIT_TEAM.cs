/*
 * Names two users by int id: quitUid in field 1 and captainUid in field 2. Each is stored in a
 * private backing field behind a plain get/set property.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_MEMBER_QUIT_TEAM")]
	public class PKS_ZC_MEMBER_QUIT_TEAM : global::ProtoBuf.IExtensible
	{
		private int _quitUid;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="quitUid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int quitUid
		{
			get { return this._quitUid; }
			set { this._quitUid = value; }
		}
		private int _captainUid;
		/// <summary>
		/// Both ids are required, so both are always written, even at 0. The numbers 1 and 2, not
		/// the names, identify the fields on the wire and must match the peer's definition.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="captainUid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int captainUid
		{
			get { return this._captainUid; }
			set { this._captainUid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
