/*
 * Protobuf message naming the camp that last won the camp battle, as field 1.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_CAMPBATTLE_LAST_WINNER")]
	public class PKS_ZC_CAMPBATTLE_LAST_WINNER : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A camp value of 0 is omitted on the wire and reads back as 0.
		/// </summary>
		[ProtoMember(1, Name="camp")]
		public int camp { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
