/*
 * Protobuf-net message with no declared fields; an instance encodes to zero bytes unless its
 * extension object holds captured unknown fields.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 获取坐骑
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_GET_LEGEND_MOUNTS")]
    public class PKS_CZ_GET_LEGEND_MOUNTS : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
