/*
 * Returns a tavern box outcome: a RESULT enum with four codes and a CardId, both dropped from the
 * payload when 0.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_GET_TAVERN_BOX")]
	public class PKS_ZC_GET_TAVERN_BOX : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="Result")]
		public RESULT Result { get; set; }
		/// <summary>
		/// CardId is a plain int. When it is unset, nothing is sent and it reads back as 0,
		/// whatever Result holds.
		/// </summary>
		[ProtoMember(2, Name="CardId")]
		public int CardId { get; set; }
		[ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			/// <summary>
			/// SUCCESS is 0, so an empty message decodes as SUCCESS with CardId 0.
			/// </summary>
			[ProtoEnum(Name="SUCCESS", Value=0)] SUCCESS = 0,
			[ProtoEnum(Name="FAIL_NO_DIAMOND", Value=1)] FAIL_NO_DIAMOND = 1,
			[ProtoEnum(Name="FAIL_NO_TIMES", Value=2)] FAIL_NO_TIMES = 2,
			[ProtoEnum(Name="FAIL", Value=3)] FAIL = 3,
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
