/*
 * Protobuf-net message whose one declared member is the required integer InstanceId at field 1,
 * plus an extension slot.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 打开神秘宝箱
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_OPEN_TAVERN_BOX")]
    public class PKS_CZ_OPEN_TAVERN_BOX : global::ProtoBuf.IExtensible
    {
			
			private int _InstanceId;
			/// <summary>
			/// Varint under key 08; InstanceId = 2 encodes as 08 02, and 0 is still written as 08
			/// 00.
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
