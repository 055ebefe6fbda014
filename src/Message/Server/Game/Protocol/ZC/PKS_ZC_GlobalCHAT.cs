/*
 * Defines a chat message with sender uid, name and kind, the text, how it is addressed, and a list
 * of target uids, serialized by protobuf-net. Properties are declared out of tag order, but only
 * the tag numbers in the ProtoMember attributes identify fields on the wire, so target_uid is
 * field 5 and send_type field 6. The two nested enums give the values for sender_type and
 * send_type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoContract(Name="PKS_ZC_GlobalCHAT")]
	public class PKS_ZC_GlobalCHAT : IExtensible
	{
		private int _sender_uid;
		
		private string _sender_name;
		
		/// <summary>
		/// Defaults to pc, the zero member, so a message built with new reports a pc sender unless
		/// this is set.
		/// </summary>
		private PKS_ZC_GlobalCHAT.SenderType _sender_type;
		
		private readonly List<int> _target_uid = new List<int>();
		
		private PKS_ZC_GlobalCHAT.SendType _send_type;
		
		private string _message;
		
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		/// <summary>
		/// Repeated, unpacked int field: three targets write three separate tag-and-varint pairs;
		/// an empty list writes nothing.
		/// </summary>
		[ProtoMember(5, Name="target_uid", DataFormat=DataFormat.TwosComplement)]
		public List<int> target_uid
		{
			get
			{
				return this._target_uid;
			}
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
		
		[ProtoMember(3, IsRequired=true, Name="sender_type", DataFormat=DataFormat.TwosComplement)]
		public PKS_ZC_GlobalCHAT.SenderType sender_type
		{
			get
			{
				return this._sender_type;
			}
			set
			{
				this._sender_type = value;
			}
		}
		
		[ProtoMember(6, IsRequired=true, Name="send_type", DataFormat=DataFormat.TwosComplement)]
		public PKS_ZC_GlobalCHAT.SendType send_type
		{
			get
			{
				return this._send_type;
			}
			set
			{
				this._send_type = value;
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
		/// <summary>
		/// Wire values 0 to 3 match the implicit enum values, so a cast between int and this enum
		/// gives the same number that is sent.
		/// </summary>
		[ProtoContract(Name="SendType")]
		public enum SendType
		{
			[ProtoEnum(Name="Map", Value=0)]
			Map,
			[ProtoEnum(Name="Team", Value=1)]
			Team,
			[ProtoEnum(Name="Global", Value=2)]
			Global,
			[ProtoEnum(Name="Person", Value=3)]
			Person
		}
		[ProtoContract(Name="SenderType")]
		public enum SenderType
		{
			[ProtoEnum(Name="pc", Value=0)]
			pc,
			[ProtoEnum(Name="npc", Value=1)]
			npc,
			[ProtoEnum(Name="System", Value=2)]
			System,
			[ProtoEnum(Name="GM", Value=3)]
			GM
		}
	}
}
