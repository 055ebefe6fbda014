/*
 * Protobuf pair of required ints, CoinNum in field 1 and Count in field 2, used as the element
 * type of PKS_ZC_Currencies.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// One currency amount: CoinNum is the CurrenciesType value.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_Coin")]
	public class PKS_ZC_Coin : global::ProtoBuf.IExtensible
	{
		private int _CoinNum;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="CoinNum", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int CoinNum
		{
			get { return this._CoinNum; }
			set { this._CoinNum = value; }
		}
		private int _Count;
		/// <summary>
		/// Required, so a Count of 0 is still written and a zero amount appears explicitly on the
		/// wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Count
		{
			get { return this._Count; }
			set { this._Count = value; }
		}
		/// <summary>
		/// Holds fields the contract does not declare, so they survive decoding and re-encoding.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
