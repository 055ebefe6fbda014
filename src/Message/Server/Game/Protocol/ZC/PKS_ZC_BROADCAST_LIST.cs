/*
 * Protobuf message that sends the client one list, held as a repeated field 1 of
 * PKS_ZC_ANNOUNCEMENT entries.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_BROADCAST_LIST")]
	public class PKS_ZC_BROADCAST_LIST : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Created once and exposed get-only, so List is never null. Decoding adds entries to this
		/// instance, and an empty list writes nothing.
		/// </summary>
		private readonly List<PKS_ZC_ANNOUNCEMENT> _List = new List<PKS_ZC_ANNOUNCEMENT>();
		[global::ProtoBuf.ProtoMember(1, Name="List", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<PKS_ZC_ANNOUNCEMENT> List { get { return _List; } }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
