/*
 * Describes one interaction: a sender instance id, a message string, and string, int and float
 * arguments.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_INTERACTION")]
	public class PKS_ZC_INTERACTION : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="sender_instance_id")]
		public int sender_instance_id { get; set; }
		/// <summary>
		/// Initialised to string.Empty, so a receiver decoding a message without field 2 still
		/// reads an empty string, not null.
		/// </summary>
		[ProtoMember(2, Name="message")]
		public string message { get; set; } = string.Empty;
		[ProtoMember(3, Name="argString")]
		public string argString { get; set; } = string.Empty;
		[ProtoMember(4, Name="argInt")]
		public int argInt { get; set; }
		/// <summary>
		/// A float always takes four fixed bytes on the wire, except a 0, which is skipped as the
		/// default.
		/// </summary>
		[ProtoMember(5, Name="argFloat", DataFormat=DataFormat.FixedSize)]
		public float argFloat { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
