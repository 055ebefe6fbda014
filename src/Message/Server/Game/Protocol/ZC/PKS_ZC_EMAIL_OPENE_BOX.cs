/*
 * Protobuf-net contract holding a repeated list of mail entries at tag 1. The get-only list is
 * filled in place on decode, and an empty list writes nothing.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_EMAIL_OPENE_BOX")]
	public class PKS_ZC_EMAIL_OPENE_BOX : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, Name="Emails")]
		public List<PKS_ZC_EMAIL_ITEM> Emails { get; } = new List<PKS_ZC_EMAIL_ITEM>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
