/*
 * Carries a reply that is either AGREE or REFUSE as field 1, plus a free-text time string as field
 * 2, in a protobuf-net contract.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_LOVER_GET_MARRIED_ANSWER")]
	public class PKS_CZ_LOVER_GET_MARRIED_ANSWER : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// AGREE is 0 and protobuf-net skips default values, so an agreeing reply writes no field 1
		/// and still reads back as AGREE.
		/// </summary>
		[ProtoMember(1, Name="Answer")]
		public ANSWER Answer { get; set; }
		/// <summary>
		/// Has no initializer, so it is null when the field is absent.
		/// </summary>
		[ProtoMember(2, Name="weddingTime")]
		public string weddingTime { get; set; }
		[ProtoContract(Name="ANSWER")]
		public enum ANSWER
		{
			[ProtoEnum(Name="AGREE", Value=0)] AGREE = 0,
			[ProtoEnum(Name="REFUSE", Value=1)] REFUSE = 1,
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
