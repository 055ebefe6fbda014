/*
 * Protobuf-net contract that pairs a mail Uid with its Detail text and a list of reward items.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_EMAIL_READ")]
	public class PKS_ZC_EMAIL_READ : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, Name="Uid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Uid { get; set; }
		/// <summary>
		/// There is no initializer, so Detail is null when the input lacks tag 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="Detail", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string Detail { get; set; }
		/// <summary>
		/// Each item is a length-prefixed sub-message, appended into this get-only list during
		/// decoding.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name="Rewards")]
		public List<PKS_ZC_REWARD_ITEM> Rewards { get; } = new List<PKS_ZC_REWARD_ITEM>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
