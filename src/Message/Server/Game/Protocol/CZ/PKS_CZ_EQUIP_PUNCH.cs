/*
 * Declares PKS_CZ_EQUIP_PUNCH, a protobuf-net contract that names an item by its ulong ItemUid and
 * a slot by its int SlotId.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_EQUIP_PUNCH")]
	public class PKS_CZ_EQUIP_PUNCH : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, Name="ItemUid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong ItemUid { get; set; }
		/// <summary>
		/// Because it is optional, a SlotId of 0 is not written, and a reader gets 0 all the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="SlotId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int SlotId { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
