/*
 * Sends two optional ints, activebtn and skillid_btn1, as fields 1 and 2 of a protobuf-net
 * message.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_SKILLBOTTON")]
	public class PKS_CZ_SKILLBOTTON : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// Both members are optional varints: a value of 0 is omitted and the reader falls back to
		/// 0, so 0 and an absent field look the same.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="activebtn", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int activebtn { get; set; }
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="skillid_btn1", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int skillid_btn1 { get; set; }
	}
}
