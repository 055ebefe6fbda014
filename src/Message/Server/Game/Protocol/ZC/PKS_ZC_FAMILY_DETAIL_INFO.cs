/*
 * Protobuf-net contract that nests a simple-info contract at tag 1 beside an announcement string,
 * three ints and a list of family member info entries.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_FAMILY_DETAIL_INFO")]
	public class PKS_ZC_FAMILY_DETAIL_INFO : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Null unless tag 1 is present; when set, it is written as a length-prefixed sub-message.
		/// </summary>
		[ProtoMember(1, Name="info")]
		public PKS_ZC_FAMILY_SIMPLE_INFO info { get; set; }
		[ProtoMember(2, Name="announcement")]
		public string announcement { get; set; }
		[ProtoMember(3, Name="onlineCount")]
		public int onlineCount { get; set; }
		[ProtoMember(4, Name="nextLevelContribution")]
		public int nextLevelContribution { get; set; }
		[ProtoMember(5, Name="page")]
		public int page { get; set; }
		/// <summary>
		/// Decoding appends to this list, so merging into a reused instance adds to the entries it
		/// already holds.
		/// </summary>
		[ProtoMember(6, Name="memberList")]
		public List<PKS_ZC_FAMILY_MEMBER_INFO> memberList { get; set; } = new List<PKS_ZC_FAMILY_MEMBER_INFO>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
