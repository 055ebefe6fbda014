/*
 * Declares PKS_CZ_ITEM_CONVERSION, a protobuf-net contract with two optional ints, TypeId and
 * Number.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_ITEM_CONVERSION")]
	public class PKS_CZ_ITEM_CONVERSION : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, Name="TypeId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int TypeId { get; set; }
		/// <summary>
		/// A Number of 0 is omitted from the wire and read back as 0; negative values cost ten
		/// bytes as varints.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="Number", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Number { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
