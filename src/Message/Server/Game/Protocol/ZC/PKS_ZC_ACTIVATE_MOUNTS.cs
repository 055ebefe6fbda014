/*
 * Replies with an outcome code and an int TypeId, both required fields of a protobuf-net message.
 * The outcome is a RESULT enum with SUCCEED as 0 and six more values numbered 1 to 6.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_ACTIVATE_MOUNTS")]
	public class PKS_ZC_ACTIVATE_MOUNTS : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Enum values travel as their integers, so changing a number breaks peers that expect the
		/// existing one, and a new value needs a fresh number.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			[global::ProtoBuf.ProtoEnum(Name="SUCCEED", Value=0)]
			SUCCEED = 0,
			[global::ProtoBuf.ProtoEnum(Name="FAIL", Value=1)]
			FAIL = 1,
			[global::ProtoBuf.ProtoEnum(Name="DIAMOND_ERROR", Value=2)]
			DIAMOND_ERROR = 2,
			[global::ProtoBuf.ProtoEnum(Name="GOLD_ERROR", Value=3)]
			GOLD_ERROR = 3,
			[global::ProtoBuf.ProtoEnum(Name="LEADER_ERROR", Value=4)]
			LEADER_ERROR = 4,
			[global::ProtoBuf.ProtoEnum(Name="LEVEL_ERROR", Value=5)]
			LEVEL_ERROR = 5,
			[global::ProtoBuf.ProtoEnum(Name="VIP_LEVEL_ERROR", Value=6)]
			VIP_LEVEL_ERROR = 6
		}
		private PKS_ZC_ACTIVATE_MOUNTS.RESULT _Result;
		/// <summary>
		/// IsRequired writes Result even when it is SUCCEED, whose value 0 would otherwise be
		/// omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public PKS_ZC_ACTIVATE_MOUNTS.RESULT Result
		{
			get { return this._Result; }
			set { this._Result = value; }
		}
		private int _TypeId;
		/// <summary>
		/// Also required, so a TypeId of 0 is still sent.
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
