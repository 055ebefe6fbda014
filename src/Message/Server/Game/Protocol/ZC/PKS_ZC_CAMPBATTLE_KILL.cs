/*
 * Protobuf message reporting a camp battle kill. It carries the killer's name, the dead
 * character's name and killCnt as fields 1 to 3.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_CAMPBATTLE_KILL")]
	public class PKS_ZC_CAMPBATTLE_KILL : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Neither name has an initializer, so each is null when its field is absent from the wire.
		/// </summary>
		[ProtoMember(1, Name="killerName")]
		public string killerName { get; set; }
		[ProtoMember(2, Name="deadName")]
		public string deadName { get; set; }
		[ProtoMember(3, Name="killCnt")]
		public int killCnt { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
