/*
 * Protobuf-net contract that wraps a repeated int list under tag 1.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_DUNGEON_LOTTERY_LIST")]
	public class PKS_ZC_DUNGEON_LOTTERY_LIST : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The list is not packed by default, so each element is written with its own tag. An empty
		/// list writes nothing, and decoding appends into the list created here.
		/// </summary>
		[ProtoMember(1, Name="itemList")]
		public List<int> itemList { get; } = new List<int>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
