/*
 * Protobuf-net message whose only declared member is the required ulong Uid at field 1, plus an
 * extension slot.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 提高星级
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_PET_RAISE_STAR")]
    public class PKS_CZ_PET_RAISE_STAR : global::ProtoBuf.IExtensible
    {

        private ulong _Uid;
        /// <summary>
        /// A zero Uid is still emitted as 08 00 because the member is required; large uids take up
        /// to ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong Uid
        {
            get { return _Uid; }
            set { _Uid = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
