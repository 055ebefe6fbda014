/*
 * Protobuf-net message that declares no fields; serializing a fresh instance yields zero bytes,
 * and unknown fields survive through the extension object.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 坐骑强化星级
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_MOUNTS_STRENGTHEN_STAR")]
    public class PKS_CZ_MOUNTS_STRENGTHEN_STAR : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
