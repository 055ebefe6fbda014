/*
 * Carries a Count in field 1 and a candidate list PcList in field 2. Count is a separate field,
 * not computed from PcList.Count, so the two can disagree.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_OPEN_ELECTION")]
	public class PKS_ZC_OPEN_ELECTION : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="Count")]
		public int Count { get; set; }
		[ProtoMember(2, Name="PcList")]
		public List<PKS_ZC_CAMP_CANDIDATES> PcList { get; set; } = new List<PKS_ZC_CAMP_CANDIDATES>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
