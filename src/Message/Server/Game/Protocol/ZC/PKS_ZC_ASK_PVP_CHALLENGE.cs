/*
 * Protobuf contract for a PvP challenge sent to the client, with the challenger's uid in field 1
 * and name in field 2.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_ASK_PVP_CHALLENGE")]
	public class PKS_ZC_ASK_PVP_CHALLENGE : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="sourceUid")]
		public int sourceUid { get; set; }
		/// <summary>
		/// Starts non-null, so readers see a string even when field 2 was absent.
		/// </summary>
		[ProtoMember(2, Name="sourceName")]
		public string sourceName { get; set; } = string.Empty;
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
