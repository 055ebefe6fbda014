/*
 * Sends an int and a string in a protobuf-net message; the int is always written, and the string
 * only when it differs from its default.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	/// <summary>
	/// The character's activity value of the day and the state of its five boxes (BoxState, '0' unclaimed per box).
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_ACTIVITY_VALUE")]
	public class PKS_ZC_ACTIVITY_VALUE : global::ProtoBuf.IExtensible
	{
		private int _ActivityValue;
		/// <summary>
		/// Required, so ActivityValue is written even when it is 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="ActivityValue", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int ActivityValue
		{
			get { return this._ActivityValue; }
			set { this._ActivityValue = value; }
		}
		/// <summary>
		/// Initialized to match the DefaultValue below, so a message without field 2 reads back
		/// with the same value that the writer skips.
		/// </summary>
		private string _BoxState = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="BoxState", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string BoxState
		{
			get { return this._BoxState; }
			set { this._BoxState = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
