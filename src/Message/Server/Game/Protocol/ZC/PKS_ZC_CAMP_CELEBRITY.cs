/*
 * Protobuf reply about a camp celebrity action, holding only a Result code as field 1.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_CAMP_CELEBRITY")]
	public class PKS_ZC_CAMP_CELEBRITY : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="Result")]
		public RESULT Result { get; set; }
		/// <summary>
		/// SUCCESS is 0, NO_TIMES is 1 and FAIL is 2. A message without field 1 decodes as SUCCESS.
		/// </summary>
		[ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			[ProtoEnum(Name="SUCCESS", Value=0)] SUCCESS = 0,
			[ProtoEnum(Name="NO_TIMES", Value=1)] NO_TIMES = 1,
			[ProtoEnum(Name="FAIL", Value=2)] FAIL = 2,
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
