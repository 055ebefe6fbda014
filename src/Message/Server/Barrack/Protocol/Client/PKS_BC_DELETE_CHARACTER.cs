/*
 * Declares the protobuf-net contract for the lobby's answer to a deletion: a two-value Result and
 * the uid of the deleted character, both required.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Barrack.Protocol.Client
{
	/// <summary>
	/// Lobby reply to a character deletion.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_BC_DELETE_CHARACTER")]
	public class PKS_BC_DELETE_CHARACTER : global::ProtoBuf.IExtensible
	{
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public Result result
		{
			get { return this._result; }
			set { this._result = value; }
		}
		/// <summary>
		/// It has the same int type as PKS_BC_CHARACTER_INFO.uid, so it can be matched against that
		/// field; because it is required, 0 is still written.
		/// </summary>
		private int _deleted_char_uid;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="deleted_char_uid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int deleted_char_uid
		{
			get { return this._deleted_char_uid; }
			set { this._deleted_char_uid = value; }
		}
		/// <summary>
		/// FAILED_NOTFOUND_UID is the only failure this contract can name; any other number from
		/// the server has no member here.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name="Result")]
		public enum Result
		{
			[global::ProtoBuf.ProtoEnum(Name="OK", Value=0)]
			OK = 0,
			[global::ProtoBuf.ProtoEnum(Name="FAILED_NOTFOUND_UID", Value=1)]
			FAILED_NOTFOUND_UID = 1
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
