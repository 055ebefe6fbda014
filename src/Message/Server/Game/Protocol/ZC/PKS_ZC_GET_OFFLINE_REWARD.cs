/*
 * Carries the offline reward result as one int under field 1, left out of the payload when it is
 * 0.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_GET_OFFLINE_REWARD")]
	public class PKS_ZC_GET_OFFLINE_REWARD : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A receiver that finds no field 1 keeps the default value of 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int result { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
