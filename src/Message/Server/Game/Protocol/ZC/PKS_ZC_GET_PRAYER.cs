/*
 * Returns a prayer outcome and reward items: a RESULT enum under field 1 and a repeated field of
 * PKS_ZC_REWARD_ITEM messages under field 2.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_GET_PRAYER")]
	public class PKS_ZC_GET_PRAYER : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="Result")]
		public RESULT Result { get; set; }
		/// <summary>
		/// The list property is get-only, so protobuf-net fills the existing list during decoding.
		/// Callers can add to it but cannot replace it.
		/// </summary>
		[ProtoMember(2, Name="Rewards")]
		public List<PKS_ZC_REWARD_ITEM> Rewards { get; } = new List<PKS_ZC_REWARD_ITEM>();
		[ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			/// <summary>
			/// SUCCESS is 0, so a message without field 1 decodes as SUCCESS.
			/// </summary>
			[ProtoEnum(Name="SUCCESS", Value=0)] SUCCESS = 0,
			[ProtoEnum(Name="FAIL_NO_PRAYER", Value=1)] FAIL_NO_PRAYER = 1,
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
