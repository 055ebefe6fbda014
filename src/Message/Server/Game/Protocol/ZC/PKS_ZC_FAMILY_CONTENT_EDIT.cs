/*
 * Protobuf-net contract with an int result, an int type and a content string. content has no
 * initializer, so it is null when the input lacks tag 3.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_FAMILY_CONTENT_EDIT")]
	public class PKS_ZC_FAMILY_CONTENT_EDIT : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="result")]
		public int result { get; set; }
		[ProtoMember(2, Name="type")]
		public int type { get; set; }
		[ProtoMember(3, Name="content")]
		public string content { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
