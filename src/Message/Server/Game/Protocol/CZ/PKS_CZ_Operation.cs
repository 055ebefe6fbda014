/*
 * Carries one required int, operationNum, as field 1 of a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_Operation")]
	public class PKS_CZ_Operation : global::ProtoBuf.IExtensible
	{
		private int _operationNum;
		/// <summary>
		/// IsRequired forces the value onto the wire even when it is 0, and TwosComplement encodes
		/// it as a plain varint, so a negative number takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"operationNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int operationNum
		{
			get { return _operationNum; }
			set { _operationNum = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
