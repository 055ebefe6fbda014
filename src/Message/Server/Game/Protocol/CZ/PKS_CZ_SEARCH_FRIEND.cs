/*
 * Declares a protobuf-net message with an int Uid at field 1 and a string Name at field 2, both
 * required. Both are therefore written even when one is 0 or empty, and a receiver cannot tell an
 * unset Uid from a real 0.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;

namespace Message.Server.Game.Protocol.CZ {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_SEARCH_FRIEND")]
    public class PKS_CZ_SEARCH_FRIEND : pb::IExtensible {
        private int _Uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Uid {
            get { return _Uid; }
            set { _Uid = value; }
        }
        /// <summary>
        /// Encoded after tag 0x12 as a length and UTF-8 bytes, so a one-letter ASCII name takes
        /// three bytes.
        /// </summary>
        private string _Name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name {
            get { return _Name; }
            set { _Name = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#endregion
#pragma warning restore 1591, 0612, 3021
