/*
 * Protobuf-net message with one required integer InstanceId at field 1, plus an extension slot for
 * undeclared fields.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 重新邀请猎人
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_INVITE_HUNTER")]
    public class PKS_CZ_INVITE_HUNTER : global::ProtoBuf.IExtensible
    {
		
		private int _InstanceId;
		/// <summary>
		/// Stored as a signed 32-bit varint: values 0 to 127 take one byte after key 08, and larger
		/// values take more.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "InstanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int InstanceId
		{
			get{ return _InstanceId;}
			set { _InstanceId = value; }
	    }
		private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
