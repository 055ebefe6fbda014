/*
 * Declares a protobuf-net message with two required int ids at fields 1 and 2 and no rule linking
 * them. Both are always written, so with character_uid 5 and friend_uid 9 the payload is 08 05 10
 * 09, and with neither set it is 08 00 10 00.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;

namespace Message.Server.Game.Protocol.CZ {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_RECEIVE_HEART")]
    public class PKS_CZ_RECEIVE_HEART : pb::IExtensible {
        private int _character_uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"character_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int character_uid {
            get { return _character_uid; }
            set { _character_uid = value; }
        }
        /// <summary>
        /// Independent of character_uid; nothing stops the two ids from being equal.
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
