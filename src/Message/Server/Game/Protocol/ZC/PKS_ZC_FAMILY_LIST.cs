/*
 * Returns one page of family entries: a page number plus a repeated field of
 * PKS_ZC_FAMILY_SIMPLE_INFO, each a nested message.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_FAMILY_LIST")]
	public class PKS_ZC_FAMILY_LIST : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="page")]
		public int page { get; set; }
		/// <summary>
		/// Decoding appends to this initially empty list, so a page with no families still yields
		/// an empty list rather than null.
		/// </summary>
		[ProtoMember(2, Name="list")]
		public List<PKS_ZC_FAMILY_SIMPLE_INFO> list { get; set; } = new List<PKS_ZC_FAMILY_SIMPLE_INFO>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
