/*
 * Wraps one quest_id integer as field 1 of a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_QUEST_COMPLETE")]
	public class PKS_CZ_QUEST_COMPLETE : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// No DataFormat is given, so the int uses the default varint encoding, and 0 is skipped.
		/// </summary>
		[ProtoMember(1, Name="quest_id")]
		public int quest_id { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
