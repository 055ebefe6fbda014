/*
 * Protobuf-net contract for one mail entry, with an int Uid, Title and SendTime strings, an int
 * Type and two bool flags. Lists of this type make up the open-box contract.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_EMAIL_ITEM")]
	public class PKS_ZC_EMAIL_ITEM : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, Name="Uid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Uid { get; set; }
		/// <summary>
		/// These strings have no initializer, so they stay null when the wire lacks them, and a
		/// null value is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="Title", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string Title { get; set; }
		[global::ProtoBuf.ProtoMember(3, Name="SendTime", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string SendTime { get; set; }
		[global::ProtoBuf.ProtoMember(4, Name="Type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Type { get; set; }
		/// <summary>
		/// A bool goes out as a one-byte varint; false is the default and is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name="IsRead", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public bool IsRead { get; set; }
		[global::ProtoBuf.ProtoMember(6, Name="IsReceive", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public bool IsReceive { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
