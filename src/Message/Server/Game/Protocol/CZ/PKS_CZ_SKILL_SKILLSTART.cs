/*
 * Wraps one optional int named skillstart as field 1 of a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_SKILL_SKILLSTART")]
	public class PKS_CZ_SKILL_SKILLSTART : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// A value of 0 is dropped on write and restored as 0 on read, since the property has no
		/// other default.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="skillstart", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int skillstart { get; set; }
	}
}
