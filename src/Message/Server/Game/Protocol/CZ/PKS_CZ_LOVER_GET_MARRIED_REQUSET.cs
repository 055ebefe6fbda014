/*
 * Packs two int ids and a time string into a protobuf-net message, with field numbers 1 to 3
 * fixing the wire layout.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_LOVER_GET_MARRIED_REQUSET")]
	public class PKS_CZ_LOVER_GET_MARRIED_REQUSET : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Written as a varint; a zero value is left off the wire and reads back as zero, as with
		/// loverUid.
		/// </summary>
		[ProtoMember(1, Name="uid")]
		public int uid { get; set; }
		[ProtoMember(2, Name="loverUid")]
		public int loverUid { get; set; }
		[ProtoMember(3, Name="weddingTime")]
		public string weddingTime { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
