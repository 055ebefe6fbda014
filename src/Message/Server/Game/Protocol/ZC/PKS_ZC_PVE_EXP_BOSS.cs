/*
 * Names one boss by int id at tag 1; as an auto-property without IsRequired, a bossId of 0 may be
 * left off the wire and still reads back as 0.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_PVE_EXP_BOSS")]
	public class PKS_ZC_PVE_EXP_BOSS : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="bossId")]
		public int bossId { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
