/*
 * Protobuf-net contract for one entry made of uid, name, job and a ulong accumulateDamage. The
 * dungeon damage-list contract uses it both for its own myself entry and for each element of its
 * list.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_FAMILY_ACCUMULATE_DAMAGE")]
	public class PKS_ZC_FAMILY_ACCUMULATE_DAMAGE : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="uid")]
		public int uid { get; set; }
		[ProtoMember(2, Name="name")]
		public string name { get; set; }
		[ProtoMember(3, Name="job")]
		public int job { get; set; }
		/// <summary>
		/// Held as ulong, so totals beyond int range encode as a longer unsigned varint without
		/// wrapping.
		/// </summary>
		[ProtoMember(4, Name="accumulateDamage")]
		public ulong accumulateDamage { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
