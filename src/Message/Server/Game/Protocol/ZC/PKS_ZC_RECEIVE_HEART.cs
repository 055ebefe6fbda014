/*
 * Reply about receiving a heart from a friend, made of an outcome code and the friend's int uid,
 * both required.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_RECEIVE_HEART")]
	public class PKS_ZC_RECEIVE_HEART : global::ProtoBuf.IExtensible
	{
		private RESULT _result;
		/// <summary>
		/// The field is declared before its enum, which C# allows; the wire order follows tag
		/// numbers, not source order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public RESULT result
		{
			get { return this._result; }
			set { this._result = value; }
		}
		private int _friendUid;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="friendUid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int friendUid
		{
			get { return this._friendUid; }
			set { this._friendUid = value; }
		}
		[global::ProtoBuf.ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			[global::ProtoBuf.ProtoEnum(Name="SUCCESS", Value=1)]
			SUCCESS = 1,
			/// <summary>
			/// FAILED is -1, which as a TwosComplement varint takes ten bytes; no member is 0, the
			/// value a new instance holds until result is set.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="FAILED", Value=-1)]
			FAILED = -1,
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
