/*
 * Reply to a camp change, carrying a result enum and the camp id as auto-properties without
 * IsRequired.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_REPLACE_CAMP")]
	public class PKS_ZC_REPLACE_CAMP : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="Result")]
		public RESULT Result { get; set; }
		[ProtoMember(2, Name="CampId")]
		public int CampId { get; set; }
		[ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			/// <summary>
			/// OK is 0, so a success reply may carry no tag 1 at all and still read back as OK; the
			/// other three members are non-zero codes.
			/// </summary>
			[ProtoEnum(Name="OK", Value=0)] OK = 0,
			[ProtoEnum(Name="IS_LEADER", Value=1)] IS_LEADER = 1,
			[ProtoEnum(Name="NO_DIAMOND", Value=2)] NO_DIAMOND = 2,
			[ProtoEnum(Name="IN_FAMILY", Value=3)] IN_FAMILY = 3,
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
