/*
 * Declares PKS_CZ_CHARACTER_BUFF, a protobuf-net contract with two optional auto-properties,
 * buff_id and buff_name.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_CHARACTER_BUFF")]
	public class PKS_CZ_CHARACTER_BUFF : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// Optional: protobuf-net skips buff_id when it is 0 and buff_name when it is null, and a
		/// reader then gets those same defaults.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="buff_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int buff_id { get; set; }
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="buff_name", DataFormat = ProtoBuf.DataFormat.Default)]
		public string buff_name { get; set; }
	}
}
