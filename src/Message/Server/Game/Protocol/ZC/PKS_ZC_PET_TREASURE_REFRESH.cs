/*
 * State push for the treasure counters, made of three required integers and two time strings. Its
 * fields are a subset of PKS_ZC_PET_LIST, but the times are text and there is no CrystalTenNum.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_PET_TREASURE_REFRESH")]
	public class PKS_ZC_PET_TREASURE_REFRESH : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Tag numbers differ from PKS_ZC_PET_LIST (FruitFreeNum is 1 here and 4 there), so the two
		/// messages cannot be read as each other.
		/// </summary>
		private int _FruitFreeNum;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="FruitFreeNum", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int FruitFreeNum
		{
			get { return this._FruitFreeNum; }
			set { this._FruitFreeNum = value; }
		}
		private int _FruitNum;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="FruitNum", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int FruitNum
		{
			get { return this._FruitNum; }
			set { this._FruitNum = value; }
		}
		private int _CrystalNum;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="CrystalNum", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int CrystalNum
		{
			get { return this._CrystalNum; }
			set { this._CrystalNum = value; }
		}
		private string _FruitTime;
		/// <summary>
		/// Typed as string, like PKS_ZC_PET_TREASURE; it starts as null, because nothing assigns it
		/// at construction.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="FruitTime", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string FruitTime
		{
			get { return this._FruitTime; }
			set { this._FruitTime = value; }
		}
		private string _CrystalTime;
		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="CrystalTime", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string CrystalTime
		{
			get { return this._CrystalTime; }
			set { this._CrystalTime = value; }
		}
		/// <summary>
		/// Unknown tags read from the wire are stored here and written back on re-serialization.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
