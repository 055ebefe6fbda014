/*
 * Declares the protobuf-net contract PKS_CZ_ADD_FRIEND, which carries one required int,
 * friend_uid, under tag 1, plus the usual store for unknown fields.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_ADD_FRIEND")]
	public class PKS_CZ_ADD_FRIEND : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Because it is required, a friend_uid of 0 is still written rather than omitted.
		/// </summary>
		private int _friend_uid;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="friend_uid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int friend_uid
		{
			get { return this._friend_uid; }
			set { this._friend_uid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
