/*
 * A field-less protobuf-net message whose payload is empty when sent. It carries meaning only
 * through which class the bytes are read into; unknown incoming fields go to its extension store.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;

namespace Message.Server.Game.Protocol.CZ {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_HAS_NEW_HEART")]
    public class PKS_CZ_HAS_NEW_HEART : pb::IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#endregion
#pragma warning restore 1591, 0612, 3021
