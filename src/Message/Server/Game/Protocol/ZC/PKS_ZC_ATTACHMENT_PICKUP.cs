/*
 * Protobuf reply to picking up a mail attachment. Result reports success or one of three failures,
 * and Uid travels as field 2.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_ATTACHMENT_PICKUP")]
	public class PKS_ZC_ATTACHMENT_PICKUP : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Enum members go on the wire as their ProtoEnum Value numbers, so renumbering one breaks
		/// peers built against the old numbers.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			[global::ProtoBuf.ProtoEnum(Name="SUCCESS", Value=0)]
			SUCCESS = 0,
			[global::ProtoBuf.ProtoEnum(Name="FAILED_NOTFOUND_EMAIL", Value=1)]
			FAILED_NOTFOUND_EMAIL = 1,
			[global::ProtoBuf.ProtoEnum(Name="FAILED_ALREADY_PICKUP", Value=2)]
			FAILED_ALREADY_PICKUP = 2,
			[global::ProtoBuf.ProtoEnum(Name="FAILED_INVENTORY_FULL", Value=3)]
			FAILED_INVENTORY_FULL = 3,
		}
		/// <summary>
		/// A reader that finds no field 1 keeps the property's default of 0, which is SUCCESS.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name="Result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public RESULT Result { get; set; }
		[global::ProtoBuf.ProtoMember(2, Name="Uid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Uid { get; set; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
