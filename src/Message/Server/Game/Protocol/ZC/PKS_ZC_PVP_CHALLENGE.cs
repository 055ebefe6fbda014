/*
 * Carries the agree flag and the destName text at tags 1 and 2, as plain auto-properties.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_PVP_CHALLENGE")]
	public class PKS_ZC_PVP_CHALLENGE : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="agree")]
		public bool agree { get; set; }
		[ProtoMember(2, Name="destName")]
		public string destName { get; set; } = string.Empty;
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
