/*
 * Declares PKS_CZ_CHARACTER_SKILL, a protobuf-net contract made of optional auto-properties:
 * target ids, skill_id, two angles, a position and a repeated panList.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_CHARACTER_SKILL")]
	public class PKS_CZ_CHARACTER_SKILL : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="target_instance_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int target_instance_id { get; set; }
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="target_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int target_type { get; set; }
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name="skill_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int skill_id { get; set; }
		/// <summary>
		/// FixedSize floats take four bytes each; because they are optional, a value of exactly 0
		/// is not written, so a zero angle or position arrives as the default 0.
		/// </summary>
		[ProtoBuf.ProtoMember(4, IsRequired = false, Name="angleX", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float angleX { get; set; }
		[ProtoBuf.ProtoMember(5, IsRequired = false, Name="angleY", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float angleY { get; set; }
		[ProtoBuf.ProtoMember(6, IsRequired = false, Name="posX", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float posX { get; set; }
		[ProtoBuf.ProtoMember(7, IsRequired = false, Name="posY", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float posY { get; set; }
		/// <summary>
		/// The list is get-only and created with the object, so it is never null and decoding
		/// appends into it. It is repeated and not packed, so each int carries its own tag 8, and
		/// an empty list writes nothing.
		/// </summary>
		[ProtoBuf.ProtoMember(8, Name="panList", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public List<int> panList { get; } = new List<int>();
	}
}
