/*
 * Gathers the state of all stages as a list of PKS_ZC_WONDERLAND_STAGE. It adds the enter and buy
 * counts and the current prayer's map, degree and slots.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_WONDERLAND_STATE")]
	public class PKS_ZC_WONDERLAND_STATE : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The list has no setter and is created together with the object, so decoded stages are
		/// appended to it.
		/// </summary>
		[ProtoMember(1, Name="Stages")]
		public List<PKS_ZC_WONDERLAND_STAGE> Stages { get; } = new List<PKS_ZC_WONDERLAND_STAGE>();
		[ProtoMember(2, Name="EnterNumber")]
		public int EnterNumber { get; set; }
		[ProtoMember(3, Name="BuyNumber")]
		public int BuyNumber { get; set; }
		/// <summary>
		/// PrayMapId and PrayDegree are ints like the MapId and Degree of PKS_ZC_WONDERLAND_PRAYER,
		/// so the prayer reply and this state carry the same pair.
		/// </summary>
		[ProtoMember(4, Name="PrayMapId")]
		public int PrayMapId { get; set; }
		[ProtoMember(5, Name="PrayDegree")]
		public int PrayDegree { get; set; }
		/// <summary>
		/// Starts as string.Empty, so an absent field never reads back as null.
		/// </summary>
		[ProtoMember(6, Name="PraySlots")]
		public string PraySlots { get; set; } = string.Empty;
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
