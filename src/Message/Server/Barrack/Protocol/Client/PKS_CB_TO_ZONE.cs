/*
 * Declares the protobuf-net contract of the zone request, whose only field is the required
 * character_uid under tag 1.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Barrack.Protocol.Client
{
	/// <summary>
	/// Asks the lobby for the zone server of the chosen character.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_CB_TO_ZONE")]
	public class PKS_CB_TO_ZONE : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// It has the same int type as PKS_BC_CHARACTER_INFO.uid; because it is required, even 0 is
		/// written.
		/// </summary>
		private int _character_uid;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="character_uid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int character_uid
		{
			get { return this._character_uid; }
			set { this._character_uid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
