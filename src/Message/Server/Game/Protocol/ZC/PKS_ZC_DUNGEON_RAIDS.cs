/*
 * Protobuf-net contract reporting a RESULT status, a DungeonId and a list of Raid entries, where
 * each Raid wraps its own list of reward items. Raid is a separate contract, so every entry is a
 * length-prefixed sub-message inside tag 3 and keeps its unknown fields in its own extension
 * object.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_DUNGEON_RAIDS")]
	public class PKS_ZC_DUNGEON_RAIDS : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Encoded as the numeric code, so each value from SUCCESS (0) to FAIL_NO_ITEM (4) fits in
		/// one varint byte.
		/// </summary>
		[ProtoMember(1, Name="Result")]
		public RESULT Result { get; set; }
		[ProtoMember(2, Name="DungeonId")]
		public int DungeonId { get; set; }
		[ProtoMember(3, Name="Raids")]
		public List<Raid> Raids { get; } = new List<Raid>();
		[ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			[ProtoEnum(Name="SUCCESS", Value=0)] SUCCESS = 0,
			[ProtoEnum(Name="FAIL_NO_STAMINA", Value=1)] FAIL_NO_STAMINA = 1,
			[ProtoEnum(Name="FAIL_NO_NUMBER", Value=2)] FAIL_NO_NUMBER = 2,
			[ProtoEnum(Name="FAIL_NO_STAR", Value=3)] FAIL_NO_STAR = 3,
			[ProtoEnum(Name="FAIL_NO_ITEM", Value=4)] FAIL_NO_ITEM = 4,
		}
		/// <summary>
		/// An entry with no rewards is still written as a tag and a zero-length body, so the number
		/// of entries survives a round trip.
		/// </summary>
		[Serializable, ProtoBuf.ProtoContract(Name="Raid")]
		public class Raid : global::ProtoBuf.IExtensible
		{
			[ProtoMember(1, Name="Rewards")]
			public List<PKS_ZC_REWARD_ITEM> Rewards { get; } = new List<PKS_ZC_REWARD_ITEM>();
			private global::ProtoBuf.IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{
				return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
			}
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
