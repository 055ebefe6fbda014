/*
 * Answers a search with a STRANGE_SIMPLE_INFO under tag 1, a uid under tag 2 and a Result of
 * SUCCESS or FAILED under tag 3.
 */
using System;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_SEARCH_FRIEND_INFO")]
	public class PKS_ZC_SEARCH_FRIEND_INFO : global::ProtoBuf.IExtensible
	{
		private STRANGE_SIMPLE_INFO _info;
		/// <summary>
		/// The info is written as a length-delimited sub-message holding its own six fields. This
		/// field starts as null on a new instance, unlike the list fields of the other messages,
		/// which start empty.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="info", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public STRANGE_SIMPLE_INFO info
		{
			get { return this._info; }
			set { this._info = value; }
		}
		private int _uid;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="uid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int uid
		{
			get { return this._uid; }
			set { this._uid = value; }
		}
		private Result _result;
		/// <summary>
		/// Zero is not a member of Result, so result must be set on a new instance before it
		/// carries a meaningful code.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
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
			
			[global::ProtoBuf.ProtoEnum(Name="SUCCESS", Value=1)]
			SUCCESS = 1,
			[global::ProtoBuf.ProtoEnum(Name="FAILED", Value=-1)]
			FAILED = -1
		}
		
	}
}
