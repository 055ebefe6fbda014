using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// The character's activity value of the day.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_ACTIVITY_VALUE")]
	public class PKS_ZC_ACTIVITY_VALUE : global::ProtoBuf.IExtensible
	{
		private int _ActivityValue;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="ActivityValue", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int ActivityValue
		{
			get { return this._ActivityValue; }
			set { this._ActivityValue = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
