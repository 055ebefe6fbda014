/*
 * Treasure reply sent to the client, holding a three-way outcome, the free fruit count, two time
 * values sent as strings and two repeated int lists. TypeIds and Nums are separate tags, so
 * nothing in the class keeps their lengths equal. Any pairing of the two lists by index is up to
 * whoever fills them.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_PET_TREASURE")]
	public class PKS_ZC_PET_TREASURE : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			[global::ProtoBuf.ProtoEnum(Name="SUCCEED", Value=0)]
			SUCCEED = 0,
			/// <summary>
			/// Here TIME_ERROR is 1 and FAIL is 2, unlike other replies in this namespace where
			/// FAIL is 1, so compare against the named member, not a number.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="TIME_ERROR", Value=1)]
			TIME_ERROR = 1,
			[global::ProtoBuf.ProtoEnum(Name="FAIL", Value=2)]
			FAIL = 2
		}
		private PKS_ZC_PET_TREASURE.RESULT _Result;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public PKS_ZC_PET_TREASURE.RESULT Result
		{
			get { return this._Result; }
			set { this._Result = value; }
		}
		private int _FruitFreeNum;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="FruitFreeNum", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int FruitFreeNum
		{
			get { return this._FruitFreeNum; }
			set { this._FruitFreeNum = value; }
		}
		private string _FruitTime;
		/// <summary>
		/// These are strings, not the long values that PKS_ZC_PET_LIST uses for the same names, so
		/// the reader has to parse the text.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="FruitTime", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string FruitTime
		{
			get { return this._FruitTime; }
			set { this._FruitTime = value; }
		}
		private string _CrystalTime;
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="CrystalTime", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string CrystalTime
		{
			get { return this._CrystalTime; }
			set { this._CrystalTime = value; }
		}
		private readonly List<int> _TypeIds = new List<int>();
		/// <summary>
		/// Not packed: each element is written with its own tag 5 key, so a list of 3 ids costs at
		/// least 6 bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name="TypeIds", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> TypeIds
		{
			get { return this._TypeIds; }
		}
		private readonly List<int> _Nums = new List<int>();
		[global::ProtoBuf.ProtoMember(6, Name="Nums", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> Nums
		{
			get { return this._Nums; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
