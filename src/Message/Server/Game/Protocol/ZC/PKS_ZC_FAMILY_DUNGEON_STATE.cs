/*
 * Describes one family dungeon's state in a single protobuf-net message. Zero, false and null
 * members are left out when it is encoded and read back as defaults.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_FAMILY_DUNGEON_STATE")]
	public class PKS_ZC_FAMILY_DUNGEON_STATE : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="DungeonId")]
		public int DungeonId { get; set; }
		/// <summary>
		/// AccumulateDamage, SingleDamage and FirstWin are strings, so no numeric encoding or
		/// format check applies to them here. An unset one stays null after decoding.
		/// </summary>
		[ProtoMember(2, Name="AccumulateDamage")]
		public string AccumulateDamage { get; set; }
		[ProtoMember(3, Name="SingleDamage")]
		public string SingleDamage { get; set; }
		[ProtoMember(4, Name="FirstWin")]
		public string FirstWin { get; set; }
		[ProtoMember(5, Name="CurrentHp")]
		public int CurrentHp { get; set; }
		[ProtoMember(6, Name="MaxHp")]
		public int MaxHp { get; set; }
		/// <summary>
		/// Damage is a ulong, so totals past 2147483647 fit, unlike CurrentHp and MaxHp, which stay
		/// int.
		/// </summary>
		[ProtoMember(7, Name="Damage")]
		public ulong Damage { get; set; }
		[ProtoMember(8, Name="playerNum")]
		public int playerNum { get; set; }
		[ProtoMember(9, Name="RewardState")]
		public int RewardState { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
