/*
 * Reports a bool Result and a CampId, both omitted when false or 0.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_JOININ_CAMP")]
	public class PKS_ZC_JOININ_CAMP : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A true Result encodes as 0x08 0x01. False adds nothing and decodes as false.
		/// </summary>
		[ProtoMember(1, Name="Result")]
		public bool Result { get; set; }
		[ProtoMember(2, Name="CampId")]
		public int CampId { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
