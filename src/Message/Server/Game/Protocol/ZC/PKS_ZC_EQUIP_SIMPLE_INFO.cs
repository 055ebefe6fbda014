/*
 * Protobuf-net contract with an int typeId, an int equipIndex and a nested strengthening contract
 * at tag 3.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_EQUIP_SIMPLE_INFO")]
	public class PKS_ZC_EQUIP_SIMPLE_INFO : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, Name="typeId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int typeId { get; set; }
		[global::ProtoBuf.ProtoMember(2, Name="equipIndex", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int equipIndex { get; set; }
		/// <summary>
		/// For a contract type, the Default format means a length-prefixed sub-message. The
		/// property stays null when tag 3 is missing, and nothing is written for null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name="strengthInfo", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public PKS_ZC_ITEM_STRENGTHEN strengthInfo { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
