/*
 * Reports the outcome of a prayer as a RESULT code, together with a map id and a degree.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_WONDERLAND_PRAYER")]
	public class PKS_ZC_WONDERLAND_PRAYER : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// SUCCESS is 0, so a success result is omitted on write, and an absent field reads back as
		/// SUCCESS.
		/// </summary>
		[ProtoMember(1, Name="Result")]
		public RESULT Result { get; set; }
		[ProtoMember(2, Name="MapId")]
		public int MapId { get; set; }
		[ProtoMember(3, Name="Degree")]
		public int Degree { get; set; }
		/// <summary>
		/// This RESULT is nested in this class, so it is a different type from
		/// PKS_ZC_TOTEM_CHARGED.RESULT, although both call value 0 SUCCESS. Neither can be assigned
		/// to the other.
		/// </summary>
		[ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			[ProtoEnum(Name="SUCCESS", Value=0)] SUCCESS = 0,
			[ProtoEnum(Name="FAIL_NO_TIMES", Value=1)] FAIL_NO_TIMES = 1,
			[ProtoEnum(Name="FAIL_NO_DIAMOND", Value=2)] FAIL_NO_DIAMOND = 2,
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
