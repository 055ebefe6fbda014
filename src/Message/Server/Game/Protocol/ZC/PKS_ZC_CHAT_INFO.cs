/*
 * Describes one chat record as a protobuf-net contract: sender uid, channel number, a face string,
 * content, name, camp, send time and level, at tags 1 to 8. PKS_ZC_CHAT_LIST carries these records
 * in a list. All eight members are required, so a record built with new and only partly filled
 * still writes 0 for any int left unset.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoContract(Name="PKS_ZC_CHAT_INFO")]
	public class PKS_ZC_CHAT_INFO : IExtensible
	{
		private int _uid;
		
		private int _chatChannel;
		
		private string _hardFace;
		
		private string _content;
		
		private string _name;
		
		private int _camp;
		
		private int _sendTime;
		
		private int _level;
		
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		/// <summary>
		/// TwosComplement writes the int as a plain varint: 300 takes two bytes, but any negative
		/// value such as -1 takes ten, since it is sign-extended to 64 bits.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="uid", DataFormat=DataFormat.TwosComplement)]
		public int uid
		{
			get
			{
				return this._uid;
			}
			set
			{
				this._uid = value;
			}
		}
		
		[ProtoMember(2, IsRequired=true, Name="chatChannel", DataFormat=DataFormat.TwosComplement)]
		public int chatChannel
		{
			get
			{
				return this._chatChannel;
			}
			set
			{
				this._chatChannel = value;
			}
		}
		
		[ProtoMember(3, IsRequired=true, Name="hardFace", DataFormat=DataFormat.Default)]
		public string hardFace
		{
			get
			{
				return this._hardFace;
			}
			set
			{
				this._hardFace = value;
			}
		}
		
		[ProtoMember(4, IsRequired=true, Name="content", DataFormat=DataFormat.Default)]
		public string content
		{
			get
			{
				return this._content;
			}
			set
			{
				this._content = value;
			}
		}
		
		[ProtoMember(5, IsRequired=true, Name="name", DataFormat=DataFormat.Default)]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}
		
		[ProtoMember(6, IsRequired=true, Name="camp", DataFormat=DataFormat.TwosComplement)]
		public int camp
		{
			get
			{
				return this._camp;
			}
			set
			{
				this._camp = value;
			}
		}
		
		/// <summary>
		/// sendTime is an int32 on the wire, so whatever unit the sender uses must fit below
		/// 2,147,483,648.
		/// </summary>
		[ProtoMember(7, IsRequired=true, Name="sendTime", DataFormat=DataFormat.TwosComplement)]
		public int sendTime
		{
			get
			{
				return this._sendTime;
			}
			set
			{
				this._sendTime = value;
			}
		}
		
		[ProtoMember(8, IsRequired=true, Name="level", DataFormat=DataFormat.TwosComplement)]
		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}
	}
}
