/*
 * Carries one required string, captainName, as field 1 of a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_ANSWER_ASK_JOIN_TEAM")]
	public class PKS_ZC_ANSWER_ASK_JOIN_TEAM : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Has no initializer, so captainName stays null until it is assigned or read.
		/// </summary>
		private string _captainName;
		/// <summary>
		/// Strings use the Default format, which is length-prefixed UTF-8 on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="captainName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string captainName
		{
			get { return this._captainName; }
			set { this._captainName = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
