/*
 * Reports an item sale as a RESULT code and an int SellGold amount, both required at tags 1 and 2.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoContract(Name="PKS_ZC_ITEM_SELL")]
	public class PKS_ZC_ITEM_SELL : IExtensible
	{
		/// <summary>
		/// Zero value is SUCCESS, so an unset result reads as a successful sale.
		/// </summary>
		private PKS_ZC_ITEM_SELL.RESULT _Result;
		
		private int _SellGold;
		
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		[ProtoMember(1, IsRequired=true, Name="Result", DataFormat=DataFormat.TwosComplement)]
		public PKS_ZC_ITEM_SELL.RESULT Result
		{
			get
			{
				return this._Result;
			}
			set
			{
				this._Result = value;
			}
		}
		
		[ProtoMember(2, IsRequired=true, Name="SellGold", DataFormat=DataFormat.TwosComplement)]
		public int SellGold
		{
			get
			{
				return this._SellGold;
			}
			set
			{
				this._SellGold = value;
			}
		}
		/// <summary>
		/// Wire values equal the implicit enum numbers 0 to 2, so casting the enum to int gives the
		/// sent value.
		/// </summary>
		[ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			[ProtoEnum(Name="SUCCESS", Value=0)]
			SUCCESS,
			[ProtoEnum(Name="FAILED_NOHAVE_ITEM", Value=1)]
			FAILED_NOHAVE_ITEM,
			[ProtoEnum(Name="FAILED_EQUIPED_ITEM", Value=2)]
			FAILED_EQUIPED_ITEM
		}
	}
}
