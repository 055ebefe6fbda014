/*
 * Holds one family's first dungeon clear for protobuf-net: a family name, a chief name and a time
 * kept as text.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_FAMILY_DUNGEON_FIRST_WIN")]
	public class PKS_ZC_FAMILY_DUNGEON_FIRST_WIN : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="familyName")]
		public string familyName { get; set; }
		[ProtoMember(2, Name="chiefName")]
		public string chiefName { get; set; }
		/// <summary>
		/// Time is plain text with no format enforced here, and a null value is left out when the
		/// message is encoded.
		/// </summary>
		[ProtoMember(3, Name="time")]
		public string time { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
