/*
 * Protobuf reply about assigning a family title. It carries a result code, the affected member's
 * uid and title, and myTitle as fields 1 to 4.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_ASSIGN_FAMILY_TITLE")]
	public class PKS_ZC_ASSIGN_FAMILY_TITLE : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Without IsRequired, a result of 0 is left off the wire and reads back as 0, the int
		/// default.
		/// </summary>
		[ProtoMember(1, Name="result")]
		public int result { get; set; }
		[ProtoMember(2, Name="memberUid")]
		public int memberUid { get; set; }
		[ProtoMember(3, Name="memberTitle")]
		public int memberTitle { get; set; }
		[ProtoMember(4, Name="myTitle")]
		public int myTitle { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
