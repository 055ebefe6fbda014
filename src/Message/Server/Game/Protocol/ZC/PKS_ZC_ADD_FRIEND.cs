/*
 * Carries the outcome of an add-friend request as three required fields: a Result code under tag
 * 1, the friendUid under tag 2 and a lastLogin string under tag 3.
 */
using System;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_ADD_FRIEND")]
	public class PKS_ZC_ADD_FRIEND : global::ProtoBuf.IExtensible
	{
		private Result _result;
		/// <summary>
		/// The enum goes on the wire as its numeric value, and FAILED and DELETED are negative, so
		/// each costs ten bytes as a varint. A new instance holds 0, which names no member, so the
		/// sender assigns a result before sending.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public Result result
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
		private string _lastLogin;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="lastLogin", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string lastLogin
		{
			get { return this._lastLogin; }
			set { this._lastLogin = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoContract(Name="Result")]
		public enum Result
		{
			
			[global::ProtoBuf.ProtoEnum(Name="SUCCESS", Value=1)]
			SUCCESS = 1,
			[global::ProtoBuf.ProtoEnum(Name="FAILED", Value=-1)]
			FAILED = -1,
			[global::ProtoBuf.ProtoEnum(Name="DELETED", Value=-2)]
			DELETED = -2
		}
		
	}
}
