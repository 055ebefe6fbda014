/*
 * Reply to a mount request, made of an outcome code and the type id it concerns; both are required
 * protobuf-net fields.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_PET_MOUNTS")]
	public class PKS_ZC_PET_MOUNTS : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			[global::ProtoBuf.ProtoEnum(Name="SUCCEED", Value=0)]
			SUCCEED = 0,
			[global::ProtoBuf.ProtoEnum(Name="FAIL", Value=1)]
			FAIL = 1,
			/// <summary>
			/// LEADER_ERROR adds a third outcome with value 2, so clients that only test for
			/// SUCCEED and FAIL would treat it as neither.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="LEADER_ERROR", Value=2)]
			LEADER_ERROR = 2
		}
		private PKS_ZC_PET_MOUNTS.RESULT _Result;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public PKS_ZC_PET_MOUNTS.RESULT Result
		{
			get { return this._Result; }
			set { this._Result = value; }
		}
		private int _TypeId;
		/// <summary>
		/// Required, so 0 is still written; under TwosComplement a negative id would take ten bytes
		/// as a varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="TypeId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int TypeId
		{
			get { return this._TypeId; }
			set { this._TypeId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
