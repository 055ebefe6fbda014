/*
 * Protobuf record for one camp candidate, holding uid, name, job, power, vote count, family and
 * prestige as fields 1 to 7. PKS_ZC_CAMP_RANKING sends a list of these records.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_CAMP_CANDIDATES")]
	public class PKS_ZC_CAMP_CANDIDATES : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="Uid")]
		public int Uid { get; set; }
		/// <summary>
		/// Name and Family have no initializer, so they are null when their fields are absent.
		/// </summary>
		[ProtoMember(2, Name="Name")]
		public string Name { get; set; }
		[ProtoMember(3, Name="Job")]
		public int Job { get; set; }
		[ProtoMember(4, Name="Power")]
		public int Power { get; set; }
		[ProtoMember(5, Name="VoteCnt")]
		public int VoteCnt { get; set; }
		[ProtoMember(6, Name="Family")]
		public string Family { get; set; }
		[ProtoMember(7, Name="Prestige")]
		public int Prestige { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
