/*
 * Protobuf-net contract with a DungeonId, a StarCount, a StarState string, a list of reward items
 * and an optional nested TeamBossReward. TeamBossReward holds a rank, a hero name, a list of
 * damage-rank entries and its own reward list, and is encoded as a length-prefixed sub-message at
 * tag 5.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_DUNGEON_REWARD")]
	public class PKS_ZC_DUNGEON_REWARD : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="DungeonId")]
		public int DungeonId { get; set; }
		[ProtoMember(2, Name="StarCount")]
		public int StarCount { get; set; }
		/// <summary>
		/// Starts as an empty string, so it stays non-null when tag 3 is absent from the input.
		/// </summary>
		[ProtoMember(3, Name="StarState")]
		public string StarState { get; set; } = string.Empty;
		[ProtoMember(4, Name="Rewards")]
		public List<PKS_ZC_REWARD_ITEM> Rewards { get; } = new List<PKS_ZC_REWARD_ITEM>();
		/// <summary>
		/// Stays null unless tag 5 is present, and a null value is not written.
		/// </summary>
		[ProtoMember(5, Name="teamBossReward")]
		public TeamBossReward teamBossReward { get; set; }
		[Serializable, ProtoBuf.ProtoContract(Name="TeamBossReward")]
		public class TeamBossReward : global::ProtoBuf.IExtensible
		{
			[ProtoMember(1, Name="rank")]
			public int rank { get; set; }
			/// <summary>
			/// Also defaults to empty, so decoding leaves it non-null when the field is missing.
			/// </summary>
			[ProtoMember(2, Name="heroName")]
			public string heroName { get; set; } = string.Empty;
			[ProtoMember(3, Name="rankList")]
			public List<PKS_ZC_DAMAGE_RANK> rankList { get; } = new List<PKS_ZC_DAMAGE_RANK>();
			[ProtoMember(4, Name="Rewards")]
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
