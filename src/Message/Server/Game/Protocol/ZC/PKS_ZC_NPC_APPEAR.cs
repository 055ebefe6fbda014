/*
 * Lists NPCs in npcList, field 1, as PKS_ZC_NPC_INFO entries. Each entry is its own
 * length-delimited field.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_NPC_APPEAR")]
	public class PKS_ZC_NPC_APPEAR : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// A get-only list created empty: decoding appends to this instance, and an absent field
		/// leaves it empty, never null.
		/// </summary>
		[ProtoBuf.ProtoMember(1, Name="npcList", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<PKS_ZC_NPC_INFO> npcList { get; } = new List<PKS_ZC_NPC_INFO>();
	}
}
