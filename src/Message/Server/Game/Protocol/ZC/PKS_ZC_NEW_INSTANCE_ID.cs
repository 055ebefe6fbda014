/*
 * Carries an optional InstanceId in field 1. The member comes after GetExtensionObject, but the
 * field number, not the declaration order, fixes its place on the wire.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_NEW_INSTANCE_ID")]
	public class PKS_ZC_NEW_INSTANCE_ID : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// Optional, so an InstanceId of 0 is omitted when writing, and a reader without the field
		/// gets 0.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="InstanceId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int InstanceId { get; set; }
	}
}
