/*
 * Carries one nested LeaderInfo in Info, field 1, holding nine fields about a single character.
 * The outer message keeps unknown fields in its extension store, but LeaderInfo has no such store.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_OPEN_CAMP_WORSHIP")]
	public class PKS_ZC_OPEN_CAMP_WORSHIP : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Info is null by default and omitted while null, so a reader must handle a missing
		/// leader.
		/// </summary>
		[ProtoMember(1, Name="Info")]
		public LeaderInfo Info { get; set; }
		/// <summary>
		/// Not IExtensible, so fields unknown to this definition are dropped on read and lost if
		/// the object is written again.
		/// </summary>
		[ProtoContract(Name="LeaderInfo")]
		public class LeaderInfo
		{
			[ProtoMember(1, Name="uid")]
			public int uid { get; set; }
			/// <summary>
			/// name and jobId are strings that default to null, and a null string is left off the
			/// wire. Note jobId is a string while the similarly named level is an int.
			/// </summary>
			[ProtoMember(2, Name="name")]
			public string name { get; set; }
			[ProtoMember(3, Name="level")]
			public int level { get; set; }
			[ProtoMember(4, Name="jobId")]
			public string jobId { get; set; }
			[ProtoMember(5, Name="prestige")]
			public int prestige { get; set; }
			/// <summary>
			/// The four dummy fields are plain ints. Like the other members they are optional, so 0
			/// is not written.
			/// </summary>
			[ProtoMember(6, Name="dummyBLWeapon")]
			public int dummyBLWeapon { get; set; }
			[ProtoMember(7, Name="dummyHeadTop")]
			public int dummyHeadTop { get; set; }
			[ProtoMember(8, Name="dummyHeadMiddle")]
			public int dummyHeadMiddle { get; set; }
			[ProtoMember(9, Name="dummyRoot")]
			public int dummyRoot { get; set; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
