/*
 * Declares a protobuf-net message with no fields, so a new instance serializes to an empty byte
 * sequence. Anything received is held only in the extension store, created on first use.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;

namespace Message.Server.Game.Protocol.CZ {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_FRIEND_LIST")]
    public class PKS_CZ_FRIEND_LIST : pb::IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#endregion
#pragma warning restore 1591, 0612, 3021
