/*
 * Declares the protobuf-net contract for the lobby's answer to a character creation: a Result code
 * under tag 1 and a nested PKS_BC_CHARACTER_INFO under tag 2, both marked required.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Barrack.Protocol.Client
{
	/// <summary>
	/// Lobby reply to a character creation; character is set on OK.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_BC_CREATE_CHARACTER")]
	public class PKS_BC_CREATE_CHARACTER : global::ProtoBuf.IExtensible
	{
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public Result result
		{
			get { return this._result; }
			set { this._result = value; }
		}
		/// <summary>
		/// The nested character entry is decoded with its own five fields, as PKS_BC_CHARACTER_INFO
		/// declares them.
		/// </summary>
		private PKS_BC_CHARACTER_INFO _character;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="character", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public PKS_BC_CHARACTER_INFO character
		{
			get { return this._character; }
			set { this._character = value; }
		}
		/// <summary>
		/// Each ProtoEnum Value is the number sent on the wire, so these numbers must match the
		/// server's; renaming a member changes nothing in binary.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name="Result")]
		public enum Result
		{
			[global::ProtoBuf.ProtoEnum(Name="OK", Value=0)]
			OK = 0,
			[global::ProtoBuf.ProtoEnum(Name="FAILED_EXIST_ID", Value=1)]
			FAILED_EXIST_ID = 1,
			[global::ProtoBuf.ProtoEnum(Name="FAILED_BAD_WORD", Value=2)]
			FAILED_BAD_WORD = 2,
			[global::ProtoBuf.ProtoEnum(Name="FAILED_UNKNOWN", Value=3)]
			FAILED_UNKNOWN = 3
		}
		/// <summary>
		/// The same extension store as every contract here: unknown tags are kept, not dropped.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
