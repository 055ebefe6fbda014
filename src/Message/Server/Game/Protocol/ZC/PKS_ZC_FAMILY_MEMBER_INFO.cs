/*
 * Describes one family member for protobuf-net: uid, name, level, job, title, contribution, last
 * login text and an online flag. Zero and false values are omitted on the wire and decode back as
 * 0 and false.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_FAMILY_MEMBER_INFO")]
	public class PKS_ZC_FAMILY_MEMBER_INFO : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="uid")]
		public int uid { get; set; }
		[ProtoMember(2, Name="name")]
		public string name { get; set; }
		[ProtoMember(3, Name="level")]
		public int level { get; set; }
		[ProtoMember(4, Name="job")]
		public int job { get; set; }
		[ProtoMember(5, Name="title")]
		public int title { get; set; }
		[ProtoMember(6, Name="contributed")]
		public int contributed { get; set; }
		/// <summary>
		/// Last login travels as text, and no date format is enforced here.
		/// </summary>
		[ProtoMember(7, Name="lastLoginTime")]
		public string lastLoginTime { get; set; }
		/// <summary>
		/// An offline member (false) adds no bytes, and a missing field decodes as false.
		/// </summary>
		[ProtoMember(8, Name="isOnline")]
		public bool isOnline { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
