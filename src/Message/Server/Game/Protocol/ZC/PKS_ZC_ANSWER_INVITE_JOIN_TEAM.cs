/*
 * Wraps a single required string, inviterName, in a protobuf-net message with the same layout as
 * the ask-join-team answer.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_ANSWER_INVITE_JOIN_TEAM")]
	public class PKS_ZC_ANSWER_INVITE_JOIN_TEAM : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Starts null, and the property does no checking on set.
		/// </summary>
		private string _inviterName;
		/// <summary>
		/// Required field 1, encoded as a length-prefixed UTF-8 string.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="inviterName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string inviterName
		{
			get { return this._inviterName; }
			set { this._inviterName = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
