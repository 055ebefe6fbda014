/*
 * Reports the outcome of removing a friend: the friendUid under tag 1 and a Result code under tag
 * 2, whose members are SUCCESS = 1 and FAILED = -1.
 */
using System;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_REMOVE_FRIEND")]
	public class PKS_ZC_REMOVE_FRIEND : global::ProtoBuf.IExtensible
	{
		private int _friendUid;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="friendUid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int friendUid
		{
			get { return this._friendUid; }
			set { this._friendUid = value; }
		}
		private Result _result;
		/// <summary>
		/// A new instance holds 0, which names no Result member, so the sender assigns a result
		/// before sending. FAILED, as -1, costs ten bytes as a varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public Result result
		{
			get { return this._result; }
			set { this._result = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoContract(Name="Result")]
		public enum Result
		{
			
			[global::ProtoBuf.ProtoEnum(Name="FAILED", Value=-1)]
			FAILED = -1,
			[global::ProtoBuf.ProtoEnum(Name="SUCCESS", Value=1)]
			SUCCESS = 1
		}
		
	}
}
