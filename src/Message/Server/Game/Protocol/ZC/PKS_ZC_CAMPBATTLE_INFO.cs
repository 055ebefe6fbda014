/*
 * Protobuf message describing camp battle status. It carries state and times as fields 1 and 2,
 * and areaOwners as repeated int field 3.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_CAMPBATTLE_INFO")]
	public class PKS_ZC_CAMPBATTLE_INFO : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="state")]
		public int state { get; set; }
		[ProtoMember(2, Name="times")]
		public int times { get; set; }
		/// <summary>
		/// Initialized so the list is never null after construction, and protobuf-net appends
		/// decoded entries to it.
		/// </summary>
		[ProtoMember(3, Name="areaOwners")]
		public List<int> areaOwners { get; set; } = new List<int>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
