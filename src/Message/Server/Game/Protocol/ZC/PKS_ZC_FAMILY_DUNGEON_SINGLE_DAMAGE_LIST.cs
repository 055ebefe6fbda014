/*
 * Bundles single-damage records for one dungeon: a DungeonId plus a repeated field of
 * PKS_ZC_FAMILY_SINGLE_DAMAGE entries, each encoded as a nested message.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_FAMILY_DUNGEON_SINGLE_DAMAGE_LIST")]
	public class PKS_ZC_FAMILY_DUNGEON_SINGLE_DAMAGE_LIST : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="DungeonId")]
		public int DungeonId { get; set; }
		/// <summary>
		/// Starts as an empty list. An empty list adds no bytes to the message, and a receiver that
		/// gets no entries still holds an empty list.
		/// </summary>
		[ProtoMember(2, Name="Infos")]
		public List<PKS_ZC_FAMILY_SINGLE_DAMAGE> Infos { get; set; } = new List<PKS_ZC_FAMILY_SINGLE_DAMAGE>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
