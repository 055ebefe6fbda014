/*
 * Carries one int uid in field 1, declared as an auto-property.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_NEW_FAMILY_APPLICANT")]
	public class PKS_ZC_NEW_FAMILY_APPLICANT : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Not required, so a uid of 0 is not written, and the reader still gets 0.
		/// </summary>
		[ProtoMember(1, Name="uid")]
		public int uid { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
