/*
 * Holds a list of int card ids under tag 1 and nothing else.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_TAVERN_BOX_INFO")]
	public class PKS_ZC_TAVERN_BOX_INFO : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The list has no setter and starts empty, so decoding adds each received id to this
		/// instance. A message with no cards reads back as an empty list, never null.
		/// </summary>
		[ProtoMember(1, Name="Cards")]
		public List<int> Cards { get; } = new List<int>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
