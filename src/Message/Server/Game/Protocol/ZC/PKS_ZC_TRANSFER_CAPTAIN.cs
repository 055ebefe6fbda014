/*
 * Returns the result of a captain transfer as an int code, together with the uid of the new
 * captain. Both fields are required.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_ZC_TRANSFER_CAPTAIN")]
	public class PKS_ZC_TRANSFER_CAPTAIN : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// result is a bare int, not an enum, so only the code that sets it and the code that reads
		/// it fix what each value means. IsRequired writes it even when it is 0.
		/// </summary>
		private int _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int result
		{
			get { return this._result; }
			set { this._result = value; }
		}
		/// <summary>
		/// This field is required, so newCaptainUid is always on the wire, even as 0.
		/// </summary>
		private int _newCaptainUid;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="newCaptainUid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int newCaptainUid
		{
			get { return this._newCaptainUid; }
			set { this._newCaptainUid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
