/*
 * Protobuf-net message carrying the required integer InstanceId as field 1, with an extension slot
 * for fields not declared here.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 领取神秘宝箱
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_GET_TAVERN_BOX")]
    public class PKS_CZ_GET_TAVERN_BOX : global::ProtoBuf.IExtensible
    {
	
		private int _InstanceId;
		/// <summary>
		/// Only the tag number identifies this field in the bytes; changing it would stop existing
		/// encodings from filling InstanceId.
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
