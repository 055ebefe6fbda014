/*
 * Protobuf reply to a camp worship. Result, field 1, reports OK, a diamond shortage or no
 * remaining times, and IsDiamond is a bool in field 2.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_CAMP_WORSHIP")]
	public class PKS_ZC_CAMP_WORSHIP : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="Result")]
		public RESULT Result { get; set; }
		/// <summary>
		/// A false IsDiamond is not written and decodes as false, so readers cannot tell it from an
		/// absent field.
		/// </summary>
		[ProtoMember(2, Name="IsDiamond")]
		public bool IsDiamond { get; set; }
		[ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			[ProtoEnum(Name="OK", Value=0)] OK = 0,
			[ProtoEnum(Name="NO_DIAMOND", Value=1)] NO_DIAMOND = 1,
			[ProtoEnum(Name="NO_TIMES", Value=2)] NO_TIMES = 2,
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
