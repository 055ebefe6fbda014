/*
 * Protobuf-net contract that returns a RESULT code and a ulong ItemUid. Codes 0 to 2 match the
 * other equip contracts, while 3 here is FAILED_MAX_LEVEL.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_EQUIP_STRENGTHEN")]
	public class PKS_ZC_EQUIP_STRENGTHEN : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Nested inside this class, so its type is distinct from every other RESULT enum in the
		/// namespace even where the names and values coincide.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			[global::ProtoBuf.ProtoEnum(Name="SUCCESS", Value=0)]
			SUCCESS = 0,
			[global::ProtoBuf.ProtoEnum(Name="FAILED_NOTFOUND_ITEM", Value=1)]
			FAILED_NOTFOUND_ITEM = 1,
			[global::ProtoBuf.ProtoEnum(Name="FAILED_NOTENOUGH_COST", Value=2)]
			FAILED_NOTENOUGH_COST = 2,
			[global::ProtoBuf.ProtoEnum(Name="FAILED_MAX_LEVEL", Value=3)]
			FAILED_MAX_LEVEL = 3,
		}
		[global::ProtoBuf.ProtoMember(1, Name="Result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public RESULT Result { get; set; }
		/// <summary>
		/// Unsigned varint of up to ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="ItemUid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong ItemUid { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
