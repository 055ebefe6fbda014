/*
 * Reports the outcome of a monster card equip as one RESULT value in field 1. The nested enum
 * fixes the integers both sides must agree on.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_MONSTERCARD_EQUIP")]
	public class PKS_ZC_MONSTERCARD_EQUIP : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			[global::ProtoBuf.ProtoEnum(Name="SUCCESS", Value=0)]
			SUCCESS = 0,
			[global::ProtoBuf.ProtoEnum(Name="FAIL", Value=1)]
			FAIL = 1,
			/// <summary>
			/// SameOne is a third outcome with value 2, so a test of Result against FAIL alone does
			/// not catch it.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="SameOne", Value=2)]
			SameOne = 2
		}
		private PKS_ZC_MONSTERCARD_EQUIP.RESULT _Result;
		/// <summary>
		/// The enum goes on the wire as its integer, for example SameOne as varint 2. Because the
		/// field is required, SUCCESS (0) is still written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public PKS_ZC_MONSTERCARD_EQUIP.RESULT Result
		{
			get { return this._Result; }
			set { this._Result = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
