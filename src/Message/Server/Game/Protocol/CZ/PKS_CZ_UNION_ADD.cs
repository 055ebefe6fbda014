/*
 * Declares a protobuf-net message with a string at field 1, an int at field 2 and a string at
 * field 3, all required and so always written. For example, name "ab" with leader_uid 0 begins 0A
 * 02 61 62 10 00, followed by the description's tag 0x1A and its length.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;

namespace Message.Server.Game.Protocol.CZ {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_UNION_ADD")]
    public class PKS_CZ_UNION_ADD : pb::IExtensible {
        private string _name;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }
        private int _leader_uid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"leader_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leader_uid {
            get { return _leader_uid; }
            set { _leader_uid = value; }
        }
        /// <summary>
        /// A string with no length limit in the contract; its size is encoded as a varint before
        /// the UTF-8 bytes.
        /// </summary>
        private string _description;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string description {
            get { return _description; }
            set { _description = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#endregion
#pragma warning restore 1591, 0612, 3021
