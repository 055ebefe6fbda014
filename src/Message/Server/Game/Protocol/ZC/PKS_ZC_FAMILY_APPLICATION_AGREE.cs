/*
 * Protobuf-net contract that carries an int result, a list of int ids under removeApplyList and a
 * list of family member info entries.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_FAMILY_APPLICATION_AGREE")]
	public class PKS_ZC_FAMILY_APPLICATION_AGREE : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="result")]
		public int result { get; set; }
		/// <summary>
		/// These lists have setters, so code can swap them out. Decoding still appends into
		/// whichever list is in place, and an empty list writes nothing.
		/// </summary>
		[ProtoMember(2, Name="removeApplyList")]
		public List<int> removeApplyList { get; set; } = new List<int>();
		[ProtoMember(3, Name="newMemberList")]
		public List<PKS_ZC_FAMILY_MEMBER_INFO> newMemberList { get; set; } = new List<PKS_ZC_FAMILY_MEMBER_INFO>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
