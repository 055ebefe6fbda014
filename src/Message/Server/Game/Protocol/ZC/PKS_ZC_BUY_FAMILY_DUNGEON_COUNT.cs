/*
 * Protobuf reply to buying family-dungeon entries, holding only a result code as field 1.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_BUY_FAMILY_DUNGEON_COUNT")]
	public class PKS_ZC_BUY_FAMILY_DUNGEON_COUNT : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="result")]
		public RESULT result { get; set; }
		/// <summary>
		/// DIAMOND and COUNT are the nonzero codes beside SUCCESS. A missing field 1 reads back as
		/// 0, which is SUCCESS.
		/// </summary>
		[ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			[ProtoEnum(Name="SUCCESS", Value=0)] SUCCESS = 0,
			[ProtoEnum(Name="DIAMOND", Value=1)] DIAMOND = 1,
			[ProtoEnum(Name="COUNT", Value=2)] COUNT = 2,
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
