/*
 * Declares the protobuf-net contract for the lobby's login answer. It holds a required RESULT,
 * account_uid and account_id, followed by a repeated list of PKS_BC_CHARACTER_INFO entries under
 * tag 4.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Barrack.Protocol.Client
{
	/// <summary>
	/// Lobby reply to the login: on OK, the account and its characters in server order.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_BC_USER_LOGIN")]
	public class PKS_BC_USER_LOGIN : global::ProtoBuf.IExtensible
	{
		private RESULT _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public RESULT result
		{
			get { return this._result; }
			set { this._result = value; }
		}
		/// <summary>
		/// account_uid is an int and account_id a string; both are required, so they are sent even
		/// when 0 or empty.
		/// </summary>
		private int _account_uid;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="account_uid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int account_uid
		{
			get { return this._account_uid; }
			set { this._account_uid = value; }
		}
		private string _account_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="account_id", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string account_id
		{
			get { return this._account_id; }
			set { this._account_id = value; }
		}
		/// <summary>
		/// The list is created with the object and has no setter, so protobuf-net appends decoded
		/// entries into it and it is never null; an account with no characters gives an empty list.
		/// </summary>
		private readonly List<PKS_BC_CHARACTER_INFO> _character_list = new List<PKS_BC_CHARACTER_INFO>();
		/// <summary>
		/// The list is repeated and not packed: each character is written as its own tag-4 entry,
		/// in list order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name="character_list", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<PKS_BC_CHARACTER_INFO> character_list
		{
			get { return this._character_list; }
		}
		/// <summary>
		/// Values 0 to 6 are the wire numbers; FAILED_WRONG_VERSION is the member that names a
		/// version mismatch.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			[global::ProtoBuf.ProtoEnum(Name="OK", Value=0)]
			OK = 0,
			[global::ProtoBuf.ProtoEnum(Name="FAILED_WRONG_VERSION", Value=1)]
			FAILED_WRONG_VERSION = 1,
			[global::ProtoBuf.ProtoEnum(Name="FAILED_NO_CERTIFIED", Value=2)]
			FAILED_NO_CERTIFIED = 2,
			[global::ProtoBuf.ProtoEnum(Name="FAILED_NOTFOUND_ID", Value=3)]
			FAILED_NOTFOUND_ID = 3,
			[global::ProtoBuf.ProtoEnum(Name="FAILED_CREATE_ACCOUNT", Value=4)]
			FAILED_CREATE_ACCOUNT = 4,
			[global::ProtoBuf.ProtoEnum(Name="BAD_WORD", Value=5)]
			BAD_WORD = 5,
			[global::ProtoBuf.ProtoEnum(Name="SERVER_NOT_OPEN", Value=6)]
			SERVER_NOT_OPEN = 6
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
