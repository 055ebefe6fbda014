/*
 * Protobuf-net contract with three int fields, currenciesType, cost and value, at tags 1 to 3. It
 * is the element type of the exchange-result list contract.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_EXCHANGERESULT")]
	public class PKS_ZC_EXCHANGERESULT : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, Name="currenciesType", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int currenciesType { get; set; }
		/// <summary>
		/// Each int is a plain varint, so a negative cost would take ten bytes, and any field that
		/// is zero is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="cost", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int cost { get; set; }
		[global::ProtoBuf.ProtoMember(3, Name="value", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int value { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
