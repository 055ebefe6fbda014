/*
 * Protobuf-net contract with a DungeonId, an int rank, an int totle, a single damage entry under
 * myself and a list of damage entries under Infos.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_FAMILY_DUNGEON_ACCUMULATE_DAMAGE_LIST")]
	public class PKS_ZC_FAMILY_DUNGEON_ACCUMULATE_DAMAGE_LIST : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="DungeonId")]
		public int DungeonId { get; set; }
		[ProtoMember(2, Name="rank")]
		public int rank { get; set; }
		[ProtoMember(3, Name="totle")]
		public int totle { get; set; }
		/// <summary>
		/// Null unless tag 4 is present. It shares its type with the elements of Infos.
		/// </summary>
		[ProtoMember(4, Name="myself")]
		public PKS_ZC_FAMILY_ACCUMULATE_DAMAGE myself { get; set; }
		/// <summary>
		/// Each element is a length-prefixed sub-message, and an empty list writes nothing.
		/// </summary>
		[ProtoMember(5, Name="Infos")]
		public List<PKS_ZC_FAMILY_ACCUMULATE_DAMAGE> Infos { get; set; } = new List<PKS_ZC_FAMILY_ACCUMULATE_DAMAGE>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
