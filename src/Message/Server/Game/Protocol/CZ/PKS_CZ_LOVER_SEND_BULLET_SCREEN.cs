/*
 * Wraps one free-text string in a protobuf-net message as field 1.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_LOVER_SEND_BULLET_SCREEN")]
	public class PKS_CZ_LOVER_SEND_BULLET_SCREEN : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Has no initializer, so the property is null until set or read, and a null string is
		/// simply not written.
		/// </summary>
		[ProtoMember(1, Name="BulletScreen")]
		public string BulletScreen { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
