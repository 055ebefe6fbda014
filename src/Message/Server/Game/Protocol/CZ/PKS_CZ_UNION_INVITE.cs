/*
 * Declares a protobuf-net message with three required int ids at fields 1 to 3. Every one is
 * written even when 0, so a default instance takes six bytes: 08 00 10 00 18 00. Undeclared
 * incoming fields are kept in the extension store.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;

namespace Message.Server.Game.Protocol.CZ {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_UNION_INVITE")]
    public class PKS_CZ_UNION_INVITE : pb::IExtensible {
        private int _character_uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"character_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int character_uid {
            get { return _character_uid; }
            set { _character_uid = value; }
        }
        private int _union_uid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"union_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int union_uid {
            get { return _union_uid; }
            set { _union_uid = value; }
        }
        /// <summary>
        /// A separate id from character_uid; the contract does not require them to differ.
        /// </summary>
        private int _invited_uid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"invited_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int invited_uid {
            get { return _invited_uid; }
            set { _invited_uid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#endregion
#pragma warning restore 1591, 0612, 3021
