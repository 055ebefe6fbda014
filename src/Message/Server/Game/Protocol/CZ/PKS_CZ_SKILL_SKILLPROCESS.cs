/*
 * Sends an instance id plus two x/z pairs of floats as fields 1 to 5 of a protobuf-net message; no
 * y coordinate is carried.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_SKILL_SKILLPROCESS")]
	public class PKS_CZ_SKILL_SKILLPROCESS : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// Optional varint, so an id of 0 is omitted.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="instance_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int instance_id { get; set; }
		/// <summary>
		/// FixedSize writes each float as four bytes; a coordinate of 0.0 is omitted like the other
		/// defaults, so a position at the origin adds no bytes.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="posX", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float posX { get; set; }
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name="posZ", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float posZ { get; set; }
		/// <summary>
		/// A second x/z pair, kept apart from posX and posZ on fields 4 and 5.
		/// </summary>
		[ProtoBuf.ProtoMember(4, IsRequired = false, Name="input_posX", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float input_posX { get; set; }
		[ProtoBuf.ProtoMember(5, IsRequired = false, Name="input_posZ", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float input_posZ { get; set; }
	}
}
