/*
 * Protobuf-net message with one required integer, InstanceId, at field 1, plus an extension slot
 * for undeclared fields.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
	// 刷新神秘宝箱
	[System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_REFRESH_TAVERN_BOX")]
    public class PKS_CZ_REFRESH_TAVERN_BOX : global::ProtoBuf.IExtensible
    {
			
			private int _InstanceId;
			/// <summary>
			/// Required signed varint under key 08; InstanceId = 4 encodes as 08 04, and 0 is still
			/// written.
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
