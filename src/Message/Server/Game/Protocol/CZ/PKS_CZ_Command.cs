/*
 * Declares PKS_CZ_Command, a protobuf-net contract that holds a required functionName and a
 * repeated list of string args.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_Command")]
	public class PKS_CZ_Command : global::ProtoBuf.IExtensible
	{
		private string _functionName;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"functionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string functionName
		{
			get { return _functionName; }
			set { _functionName = value; }
		}

		/// <summary>
		/// The list is get-only and never null; protobuf-net appends into it when reading. Each arg
		/// is its own tag-2 entry, kept in order, and no args means nothing is written.
		/// </summary>
		private readonly List<string> _args = new List<string>();
		[global::ProtoBuf.ProtoMember(2, Name=@"args", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> args
		{
			get { return _args; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
