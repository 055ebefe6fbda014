/*
 * One entry of PKS_ZC_TURNTABLE_HISTORY: a Name string under tag 1 and an int Id under tag 2.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_TURNTABLE_ITEM")]
	public class PKS_ZC_TURNTABLE_ITEM : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Name has no initializer, so a message without tag 1 leaves it null, unlike the string
		/// fields of the Wonderland types.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name="Name", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string Name { get; set; }
		[global::ProtoBuf.ProtoMember(2, Name="Id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Id { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
