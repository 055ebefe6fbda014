/*
 * Sends one pose_id integer in a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_POSE")]
	public class PKS_CZ_POSE : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// Optional and varint-encoded, so a 0 is not written; declaring it after the extension
		/// code does not change the wire layout, which field number 1 fixes.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="pose_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int pose_id { get; set; }
	}
}
