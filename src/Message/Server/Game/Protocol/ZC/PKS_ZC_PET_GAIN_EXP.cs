/*
 * Replies to a pet experience gain with a required RESULT and an optional embedded PKS_ZC_PET. The
 * embedded pet carries the full updated pet data, not just the experience delta.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_PET_GAIN_EXP")]
	public class PKS_ZC_PET_GAIN_EXP : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			[global::ProtoBuf.ProtoEnum(Name="SUCCEED", Value=0)]
			SUCCEED = 0,
			[global::ProtoBuf.ProtoEnum(Name="FAIL", Value=1)]
			FAIL = 1
		}
		private PKS_ZC_PET_GAIN_EXP.RESULT _Result;
		/// <summary>
		/// Required, so SUCCEED (0) is written, and a reader can check it before touching Pet.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public PKS_ZC_PET_GAIN_EXP.RESULT Result
		{
			get { return this._Result; }
			set { this._Result = value; }
		}
		private PKS_ZC_PET _Pet = null;
		/// <summary>
		/// Pet starts null and is written as a length-delimited sub-message only when set. Nothing
		/// here ties it to Result, so readers must check for null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="Pet", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public PKS_ZC_PET Pet
		{
			get { return this._Pet; }
			set { this._Pet = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
