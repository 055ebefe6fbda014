/*
 * Answers a mount star strengthen with a required RESULT and an optional
 * PKS_ZC_PET_MOUNTS_STRENGTHEN. It matches the level reply field for field, differing only in
 * contract name.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_MOUNTS_STRENGTHEN_STAR")]
	public class PKS_ZC_MOUNTS_STRENGTHEN_STAR : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			[global::ProtoBuf.ProtoEnum(Name="SUCCEED", Value=0)]
			SUCCEED = 0,
			[global::ProtoBuf.ProtoEnum(Name="FAIL", Value=1)]
			FAIL = 1
		}
		private PKS_ZC_MOUNTS_STRENGTHEN_STAR.RESULT _Result;
		/// <summary>
		/// Encoded as varint 0 for SUCCEED or 1 for FAIL. Being required, it is always present,
		/// even at 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public PKS_ZC_MOUNTS_STRENGTHEN_STAR.RESULT Result
		{
			get { return this._Result; }
			set { this._Result = value; }
		}
		private PKS_ZC_PET_MOUNTS_STRENGTHEN _Info = null;
		/// <summary>
		/// Optional sub-message, written length-delimited only when set. A FAIL or a SUCCEED reply
		/// can arrive without it, so readers must check for null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="Info", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public PKS_ZC_PET_MOUNTS_STRENGTHEN Info
		{
			get { return this._Info; }
			set { this._Info = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
