/*
 * Protobuf message that sets whether the character with instanceId is famous, as fields 1 and 2.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_CHANGE_FAMOUS")]
	public class PKS_ZC_CHANGE_FAMOUS : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="instanceId")]
		public int instanceId { get; set; }
		/// <summary>
		/// False is the default, so it is omitted on the wire and reads back as false.
		/// </summary>
		[ProtoMember(2, Name="isFamous")]
		public bool isFamous { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
