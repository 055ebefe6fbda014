/*
 * Protobuf-net contract holding a repeated list of exchange results at tag 1. Each result is a
 * length-prefixed sub-message, appended into the get-only list during decoding.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_EXCHANGERESULTLIST")]
	public class PKS_ZC_EXCHANGERESULTLIST : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, Name="values")]
		public List<PKS_ZC_EXCHANGERESULT> values { get; } = new List<PKS_ZC_EXCHANGERESULT>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
