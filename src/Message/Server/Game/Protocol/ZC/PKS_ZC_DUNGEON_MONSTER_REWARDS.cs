/*
 * Protobuf-net contract holding a repeated list of monster reward entries at tag 1. Each entry is
 * encoded as a length-prefixed sub-message with its own InstanceId and rewards.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_DUNGEON_MONSTER_REWARDS")]
	public class PKS_ZC_DUNGEON_MONSTER_REWARDS : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="MonsterRewards")]
		public List<PKS_ZC_DUNGEON_MONSTER_REWARD> MonsterRewards { get; } = new List<PKS_ZC_DUNGEON_MONSTER_REWARD>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
