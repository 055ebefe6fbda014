/*
 * Carries one optional string, name, in field 1. It starts as an empty string, so it is never null
 * unless a caller sets it so.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_NOTIFY_PEEPED")]
	public class PKS_ZC_NOTIFY_PEEPED : global::ProtoBuf.IExtensible
	{
		private string _name = "";
		/// <summary>
		/// DefaultValue("") lets protobuf-net skip an empty name when writing. The "" initializer
		/// makes a reader that finds no field end with "" as well.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="name", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return this._name; }
			set { this._name = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
