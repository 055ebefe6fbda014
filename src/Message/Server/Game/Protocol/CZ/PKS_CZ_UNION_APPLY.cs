/*
 * Declares a protobuf-net message with two required int ids, character_uid at field 1 and
 * union_uid at field 2. Both are always written as varints, so a default instance encodes to 08 00
 * 10 00.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;

namespace Message.Server.Game.Protocol.CZ {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_UNION_APPLY")]
    public class PKS_CZ_UNION_APPLY : pb::IExtensible {
        private int _character_uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"character_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int character_uid {
            get { return _character_uid; }
            set { _character_uid = value; }
        }
        /// <summary>
        /// Not checked against character_uid or anything else; any int is accepted.
        /// </summary>
        private int _union_uid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"union_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
