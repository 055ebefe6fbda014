/*
 * Carries one int Rank in field 1. Because it is not required, a Rank of 0 is omitted when writing
 * and read back as 0.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_OPEN_CAMP_CELEBRITY")]
	public class PKS_ZC_OPEN_CAMP_CELEBRITY : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="Rank")]
		public int Rank { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
