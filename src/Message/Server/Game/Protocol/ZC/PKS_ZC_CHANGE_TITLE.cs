/*
 * Protobuf message that assigns TItleId to the character with InstanceId, as fields 1 and 2.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_CHANGE_TITLE")]
	public class PKS_ZC_CHANGE_TITLE : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="InstanceId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int InstanceId { get; set; }
		/// <summary>
		/// Renaming the property leaves the wire format intact, because fields are matched by tag
		/// 2, not by name.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="TItleId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int TItleId { get; set; }
	}
}
