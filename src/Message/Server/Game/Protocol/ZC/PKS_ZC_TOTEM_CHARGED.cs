/*
 * Reports the outcome of a totem charge as a RESULT code, a totem id and a number. All three are
 * auto-properties with implicit defaults.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_TOTEM_CHARGED")]
	public class PKS_ZC_TOTEM_CHARGED : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// SUCCESS is 0. Under protobuf-net's implicit zero default, a success result is not
		/// written, and an absent field reads back as SUCCESS.
		/// </summary>
		[ProtoMember(1, Name="Result")]
		public RESULT Result { get; set; }
		[ProtoMember(2, Name="TotemId")]
		public int TotemId { get; set; }
		[ProtoMember(3, Name="Num")]
		public int Num { get; set; }
		[ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			/// <summary>
			/// Each ProtoEnum value equals its C# value, so the wire number and the enum number
			/// match. Changing either side alone would break that match.
			/// </summary>
			[ProtoEnum(Name="SUCCESS", Value=0)] SUCCESS = 0,
			[ProtoEnum(Name="NOT_FINISH_QUEST", Value=1)] NOT_FINISH_QUEST = 1,
			[ProtoEnum(Name="FAIL", Value=2)] FAIL = 2,
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
