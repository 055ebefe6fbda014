/*
 * Protobuf reply to a gift-shop purchase. Result, field 1, reports OK or one of three failures,
 * and Id travels as field 2.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_BUY_GIFT_SHOP")]
	public class PKS_ZC_BUY_GIFT_SHOP : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Values 0 to 3 are the wire numbers, so a new code needs a fresh Value that both server
		/// and client know.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			[global::ProtoBuf.ProtoEnum(Name="OK", Value=0)]
			OK = 0,
			[global::ProtoBuf.ProtoEnum(Name="FAIL_NO_DIAMOND", Value=1)]
			FAIL_NO_DIAMOND = 1,
			[global::ProtoBuf.ProtoEnum(Name="FAIL_NUMBER_MAX", Value=2)]
			FAIL_NUMBER_MAX = 2,
			[global::ProtoBuf.ProtoEnum(Name="FAIL_REST_COUNT_MAX", Value=3)]
			FAIL_REST_COUNT_MAX = 3,
		}
		[global::ProtoBuf.ProtoMember(1, Name="Result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public RESULT Result { get; set; }
		/// <summary>
		/// A zero Id is not written because the member is not required, and it reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="Id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Id { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
