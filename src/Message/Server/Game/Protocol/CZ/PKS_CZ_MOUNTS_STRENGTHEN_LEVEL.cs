/*
 * Protobuf-net message with no declared members, so the message type is the whole request; its
 * encoding is empty apart from preserved unknown fields.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 坐骑强化等级
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_MOUNTS_STRENGTHEN_LEVEL")]
    public class PKS_CZ_MOUNTS_STRENGTHEN_LEVEL : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
