/*
 * Describes one stage: its id, its star count and a StarState string.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_WONDERLAND_STAGE")]
	public class PKS_ZC_WONDERLAND_STAGE : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="StageId")]
		public int StageId { get; set; }
		[ProtoMember(2, Name="StarCount")]
		public int StarCount { get; set; }
		/// <summary>
		/// protobuf-net runs the constructor before decoding, so this initializer holds. A message
		/// without tag 3 leaves StarState empty, not null.
		/// </summary>
		[ProtoMember(3, Name="StarState")]
		public string StarState { get; set; } = string.Empty;
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
