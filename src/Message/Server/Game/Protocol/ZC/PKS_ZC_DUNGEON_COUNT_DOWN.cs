/*
 * Protobuf-net contract with three int fields, Count, Time and Score, at tags 1 to 3. Each is
 * written only when it is non-zero, so an all-zero instance yields an empty payload.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_DUNGEON_COUNT_DOWN")]
	public class PKS_ZC_DUNGEON_COUNT_DOWN : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="Count")]
		public int Count { get; set; }
		[ProtoMember(2, Name="Time")]
		public int Time { get; set; }
		[ProtoMember(3, Name="Score")]
		public int Score { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
