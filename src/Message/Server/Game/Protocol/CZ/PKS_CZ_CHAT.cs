/*
 * Declares the protobuf-net contract PKS_CZ_CHAT: content and hardFace strings with chatChannel
 * and param ints, all required, under tags 1 to 4.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_CHAT")]
	public class PKS_CZ_CHAT : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Text is written as length-prefixed UTF-8; nothing in this class limits its length.
		/// </summary>
		private string _content;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="content", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string content
		{
			get { return this._content; }
			set { this._content = value; }
		}
		/// <summary>
		/// chatChannel is a bare int; the contract names no channel values.
		/// </summary>
		private int _chatChannel;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="chatChannel", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int chatChannel
		{
			get { return this._chatChannel; }
			set { this._chatChannel = value; }
		}
		/// <summary>
		/// hardFace is a required string like content, so it is sent even when empty.
		/// </summary>
		private string _hardFace;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="hardFace", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string hardFace
		{
			get { return this._hardFace; }
			set { this._hardFace = value; }
		}
		/// <summary>
		/// Because it is required, a param of 0 is still sent.
		/// </summary>
		private int _param;
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="param", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int param
		{
			get { return this._param; }
			set { this._param = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
