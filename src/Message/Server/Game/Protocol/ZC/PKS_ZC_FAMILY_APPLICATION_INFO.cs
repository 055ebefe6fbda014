/*
 * Protobuf-net contract with six fields: the ints uid, level, job and power, plus the strings name
 * and time. It is the element type of the apply-list contract.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_FAMILY_APPLICATION_INFO")]
	public class PKS_ZC_FAMILY_APPLICATION_INFO : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="uid")]
		public int uid { get; set; }
		[ProtoMember(2, Name="name")]
		public string name { get; set; }
		[ProtoMember(3, Name="level")]
		public int level { get; set; }
		[ProtoMember(4, Name="job")]
		public int job { get; set; }
		[ProtoMember(5, Name="power")]
		public int power { get; set; }
		/// <summary>
		/// time is a string, not a numeric value, and it stays null when tag 6 is absent.
		/// </summary>
		[ProtoMember(6, Name="time")]
		public string time { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
