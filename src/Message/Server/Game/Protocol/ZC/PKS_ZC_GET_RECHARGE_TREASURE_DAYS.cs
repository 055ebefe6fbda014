/*
 * Carries the recharge treasure days result as a single int under field 1.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_GET_RECHARGE_TREASURE_DAYS")]
	public class PKS_ZC_GET_RECHARGE_TREASURE_DAYS : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A result of 5 encodes as the two bytes 0x08 and 0x05, while a result of 0 encodes as
		/// nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name="Result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Result { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
