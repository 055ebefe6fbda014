/*
 * Declares the protobuf-net contract for the lobby login request: account_id, password, device_id,
 * token, mainId and version under tags 1 to 6, all required. Its version string pairs with the
 * FAILED_WRONG_VERSION result of PKS_BC_USER_LOGIN.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Barrack.Protocol.Client
{
	/// <summary>
	/// Lobby login request. password is only filled for accounts that log in with one; token and device_id come from the platform SDK.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_CB_USER_LOGIN")]
	public class PKS_CB_USER_LOGIN : global::ProtoBuf.IExtensible
	{
		private string _account_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="account_id", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string account_id
		{
			get { return this._account_id; }
			set { this._account_id = value; }
		}
		private string _password;
		/// <summary>
		/// Because it is required, an empty string is still written as a zero-length field under
		/// tag 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="password", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string password
		{
			get { return this._password; }
			set { this._password = value; }
		}
		private string _device_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="device_id", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string device_id
		{
			get { return this._device_id; }
			set { this._device_id = value; }
		}
		/// <summary>
		/// Held as an int, so whatever is placed here must fit in 32 bits; as a varint, a negative
		/// value takes ten bytes.
		/// </summary>
		private int _token;
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="token", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int token
		{
			get { return this._token; }
			set { this._token = value; }
		}
		/// <summary>
		/// A plain required int; the contract sets no range for it.
		/// </summary>
		private int _mainId;
		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="mainId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int mainId
		{
			get { return this._mainId; }
			set { this._mainId = value; }
		}
		/// <summary>
		/// The version is text and nothing in this class compares it.
		/// </summary>
		private string _version;
		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="version", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string version
		{
			get { return this._version; }
			set { this._version = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
