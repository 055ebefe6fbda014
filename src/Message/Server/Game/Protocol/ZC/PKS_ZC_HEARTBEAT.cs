/*
 * Defines a protobuf-net message with no declared fields, so an instance without extension data
 * serializes to zero bytes.
 */
using System;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
    [Serializable,ProtoContract(Name = @"PKS_ZC_HEARTBEAT")]
    public class PKS_ZC_HEARTBEAT : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
