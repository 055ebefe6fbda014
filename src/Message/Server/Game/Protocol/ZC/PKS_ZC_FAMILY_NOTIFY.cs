/*
 * Carries fild, title, level, a hasApplication flag and a list of PKS_ZC_FAMILY_DUNGEON_STATE
 * entries in one protobuf-net message.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_FAMILY_NOTIFY")]
	public class PKS_ZC_FAMILY_NOTIFY : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// fild is a plain int under field 1. A value of 0 is not written and reads back as 0.
		/// </summary>
		[ProtoMember(1, Name="fild")]
		public int fild { get; set; }
		[ProtoMember(2, Name="title")]
		public int title { get; set; }
		[ProtoMember(3, Name="level")]
		public int level { get; set; }
		[ProtoMember(4, Name="hasApplication")]
		public bool hasApplication { get; set; }
		/// <summary>
		/// Each dungeon state is a nested message. The list starts empty, and decoding appends
		/// entries in wire order.
		/// </summary>
		[ProtoMember(5, Name="dungeons")]
		public List<PKS_ZC_FAMILY_DUNGEON_STATE> dungeons { get; set; } = new List<PKS_ZC_FAMILY_DUNGEON_STATE>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
