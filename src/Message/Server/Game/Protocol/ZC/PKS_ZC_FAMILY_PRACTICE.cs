/*
 * Returns a practice outcome as three ints (result, exp and multiple), each written only when it
 * is non-zero.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_FAMILY_PRACTICE")]
	public class PKS_ZC_FAMILY_PRACTICE : global::ProtoBuf.IExtensible
	{
		[ProtoMember(1, Name="result")]
		public int result { get; set; }
		[ProtoMember(2, Name="exp")]
		public int exp { get; set; }
		/// <summary>
		/// With multiple at 0, nothing is sent for field 3 and the receiver reads 0.
		/// </summary>
		[ProtoMember(3, Name="multiple")]
		public int multiple { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
