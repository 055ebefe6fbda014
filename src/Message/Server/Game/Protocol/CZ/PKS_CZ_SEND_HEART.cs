/*
 * Declares a protobuf-net message laid out like PKS_CZ_RECEIVE_HEART: two required int ids at
 * fields 1 and 2. Identical values produce identical bytes, so the reader's choice of class is
 * what distinguishes the two.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;

namespace Message.Server.Game.Protocol.CZ {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_SEND_HEART")]
    public class PKS_CZ_SEND_HEART : pb::IExtensible {
        private int _character_uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"character_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int character_uid {
            get { return _character_uid; }
            set { _character_uid = value; }
        }
        /// <summary>
        /// Always written as a varint after tag 0x10; for example, 12 becomes 10 0C.
        /// </summary>
        private int _friend_uid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"friend_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int friend_uid {
            get { return _friend_uid; }
            set { _friend_uid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#endregion
#pragma warning restore 1591, 0612, 3021
