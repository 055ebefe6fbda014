/*
 * Lists NPCs by int in npcList, field 1, one tagged varint per entry.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_NPC_DISAPPEAR")]
	public class PKS_ZC_NPC_DISAPPEAR : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// Not packed, so five ids encode as five separate field 1 entries. A get-only list created
		/// empty stays empty when none arrive.
		/// </summary>
		[ProtoBuf.ProtoMember(1, Name="npcList", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public List<int> npcList { get; } = new List<int>();
	}
}
