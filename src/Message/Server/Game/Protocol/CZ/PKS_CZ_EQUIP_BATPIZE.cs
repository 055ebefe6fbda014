/*
 * Declares PKS_CZ_EQUIP_BATPIZE, a protobuf-net contract with ItemUid, grade and three lock flags,
 * lockindex1 to lockindex3, under tags 1 to 5.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_EQUIP_BATPIZE")]
	public class PKS_CZ_EQUIP_BATPIZE : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// No IsRequired is set, so every member is optional: an ItemUid or grade of 0, and any
		/// false flag, are left off the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name="ItemUid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong ItemUid { get; set; }
		[global::ProtoBuf.ProtoMember(2, Name="grade", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int grade { get; set; }
		/// <summary>
		/// These are three separate flags rather than a list, so a fourth would need a new property
		/// with a new tag.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name="lockindex1", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public bool lockindex1 { get; set; }
		[global::ProtoBuf.ProtoMember(4, Name="lockindex2", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public bool lockindex2 { get; set; }
		[global::ProtoBuf.ProtoMember(5, Name="lockindex3", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public bool lockindex3 { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
