/*
 * Declares a protobuf-net message with one required int, union_uid, at field 1. It is always
 * written as a varint, so 0 still costs two bytes and a negative id costs eleven.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;

namespace Message.Server.Game.Protocol.CZ {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_UNION_REMOVE")]
    public class PKS_CZ_UNION_REMOVE : pb::IExtensible {
        private int _union_uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"union_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int union_uid {
            get { return _union_uid; }
            set { _union_uid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#endregion
#pragma warning restore 1591, 0612, 3021
