/*
 * Protobuf reply to a name change, holding result, name and costDiamond as fields 1 to 3. These
 * members are declared after the extension members, but tag numbers, not declaration order, set
 * the wire layout.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_CHANGE_NAME")]
	public class PKS_ZC_CHANGE_NAME : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="result", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int result { get; set; }
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="name", DataFormat = ProtoBuf.DataFormat.Default)]
		public string name { get; set; }
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name="costDiamond", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int costDiamond { get; set; }
	}
}
