/*
 * Returns a hunter invitation outcome: a RESULT enum of four codes and a HunterId, each left off
 * the wire when 0.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_INVITE_HUNTER")]
	public class PKS_ZC_INVITE_HUNTER : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="Result")]
		public RESULT Result { get; set; }
		[ProtoMember(2, Name="HunterId")]
		public int HunterId { get; set; }
		[ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			/// <summary>
			/// Wire values come from the ProtoEnum Value. SUCCESS at 0 means a missing field
			/// decodes as SUCCESS, and FAIL is written as 3.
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
