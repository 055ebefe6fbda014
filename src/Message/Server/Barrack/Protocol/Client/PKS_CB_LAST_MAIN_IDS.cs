/*
 * A protobuf-net message with no declared fields. A written instance is empty on the wire apart
 * from any unknown tags kept in its extension store from an earlier read.
 */
namespace Message.Server.Barrack.Protocol.Client
{
    using System;

    [Serializable, ProtoBuf.ProtoContract(Name="PKS_CB_LAST_MAIN_IDS")]
    public class PKS_CB_LAST_MAIN_IDS : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
