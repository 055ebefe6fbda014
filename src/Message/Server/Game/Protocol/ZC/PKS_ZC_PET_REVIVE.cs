/*
 * Reply to a revive request, carrying a four-way outcome code, an unsigned 64-bit uid and the
 * IsDiamond flag, all required under tags 1 to 3.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_PET_REVIVE")]
	public class PKS_ZC_PET_REVIVE : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			[global::ProtoBuf.ProtoEnum(Name="SUCCEED", Value=0)]
			SUCCEED = 0,
			[global::ProtoBuf.ProtoEnum(Name="FAIL", Value=1)]
			FAIL = 1,
			/// <summary>
			/// Values 2 and 3 extend the usual SUCCEED/FAIL pair, so code that only checks for FAIL
			/// misses them.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="DIAMOND_ERROR", Value=2)]
			DIAMOND_ERROR = 2,
			[global::ProtoBuf.ProtoEnum(Name="ITEM_ERROR", Value=3)]
			ITEM_ERROR = 3
		}
		private PKS_ZC_PET_REVIVE.RESULT _Result;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public PKS_ZC_PET_REVIVE.RESULT Result
		{
			get { return this._Result; }
			set { this._Result = value; }
		}
		private ulong _Uid;
		/// <summary>
		/// A ulong with TwosComplement is written as a plain varint; every uid up to 2^64-1 fits,
		/// and the largest take ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Uid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong Uid
		{
			get { return this._Uid; }
			set { this._Uid = value; }
		}
		private bool _IsDiamond;
		/// <summary>
		/// A bool in Default format goes out as a varint of 0 or 1, and it is always written
		/// because it is required.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="IsDiamond", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public bool IsDiamond
		{
			get { return this._IsDiamond; }
			set { this._IsDiamond = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
