/*
 * Carries a single optional instance_id int in a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_SKILL_SKILLREADY")]
	public class PKS_CZ_SKILL_SKILLREADY : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// Uses the same field number and encoding as instance_id in the skill-process message, so
		/// both read the id the same way; a 0 is omitted.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="instance_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int instance_id { get; set; }
	}
}
