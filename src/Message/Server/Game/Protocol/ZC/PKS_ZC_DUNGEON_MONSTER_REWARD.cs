/*
 * Protobuf-net contract that ties an int InstanceId to a list of reward items. It is also the
 * element type of the monster-rewards list contract.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_DUNGEON_MONSTER_REWARD")]
	public class PKS_ZC_DUNGEON_MONSTER_REWARD : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="InstanceId")]
		public int InstanceId { get; set; }
		/// <summary>
		/// Because the property is get-only, decoding adds items into this list instead of
		/// replacing it.
		/// </summary>
		[ProtoMember(2, Name="Rewards")]
		public List<PKS_ZC_REWARD_ITEM> Rewards { get; } = new List<PKS_ZC_REWARD_ITEM>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
