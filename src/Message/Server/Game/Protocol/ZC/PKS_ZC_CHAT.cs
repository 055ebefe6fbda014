/*
 * Defines a chat message contract carrying a sender's int uid, name, portrait id string and
 * message text, serialized by protobuf-net as fields 1 to 4. Every member is marked required, so
 * each is written even when it holds its default value.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoContract(Name="PKS_ZC_CHAT")]
	public class PKS_ZC_CHAT : IExtensible
	{
		private int _sender_uid;
		
		private string _sender_name;
		
		private string _sender_portrait_id;
		
		private string _message;
		
		private IExtension extensionObject;
		
		/// <summary>
		/// Keeps fields with unknown tag numbers read during deserialization in extensionObject,
		/// creating that store lazily only when createIfMissing is true, so they can be written
		/// back out.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		[ProtoMember(1, IsRequired=true, Name="sender_uid", DataFormat=DataFormat.TwosComplement)]
		public int sender_uid
		{
			get
			{
				return this._sender_uid;
			}
			set
			{
				this._sender_uid = value;
			}
		}
		
		[ProtoMember(2, IsRequired=true, Name="sender_name", DataFormat=DataFormat.Default)]
		public string sender_name
		{
			get
			{
				return this._sender_name;
			}
			set
			{
				this._sender_name = value;
			}
		}
		
		[ProtoMember(3, IsRequired=true, Name="sender_portrait_id", DataFormat=DataFormat.Default)]
		public string sender_portrait_id
		{
			get
			{
				return this._sender_portrait_id;
			}
			set
			{
				this._sender_portrait_id = value;
			}
		}
		
		[ProtoMember(4, IsRequired=true, Name="message", DataFormat=DataFormat.Default)]
		public string message
		{
			get
			{
				return this._message;
			}
			set
			{
				this._message = value;
			}
		}
	}
}
