/*
 * Protobuf broadcast of a character's health, with instance_id, max_hp and hp as fields 1 to 3.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_CHARACTER_HP_BROADCAST")]
	public class PKS_ZC_CHARACTER_HP_BROADCAST : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// All three are optional ints, so a zero, such as an hp of 0, is not written and decodes
		/// back as 0.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="instance_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int instance_id { get; set; }
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="max_hp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int max_hp { get; set; }
		/// <summary>
		/// The hp and max_hp fields are independent; this class does not relate one to the other.
		/// </summary>
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name="hp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int hp { get; set; }
	}
}
