/*
 * Declares a protobuf-net message with one required int, friendUid, at field 1. It is encoded as a
 * plain varint, so a negative id takes ten bytes, and undeclared incoming fields are kept in the
 * extension store.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;

namespace Message.Server.Game.Protocol.CZ {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_FRIEND_CHALLENGE")]
    public class PKS_CZ_FRIEND_CHALLENGE : pb::IExtensible {
        /// <summary>
        /// Sent as 0 when unset, since required members are always written.
        /// </summary>
        private int _friendUid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"friendUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int friendUid {
            get { return _friendUid; }
            set { _friendUid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#endregion
#pragma warning restore 1591, 0612, 3021
