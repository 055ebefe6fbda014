/*
 * Has the same layout as PKS_CZ_FRIEND_CHALLENGE, one required int friendUid at field 1, so equal
 * values give equal bytes and only the class the reader chooses separates them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;

namespace Message.Server.Game.Protocol.CZ {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_FRIEND_DETAIL")]
    public class PKS_CZ_FRIEND_DETAIL : pb::IExtensible {
        /// <summary>
        /// Required, so a default instance still writes friendUid 0, encoded as tag 0x08 and byte
        /// 0x00.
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
