/*
 * Protobuf-net message pairing a required ulong Uid (field 1) with a required boolean IsFighting
 * (field 2).
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 精灵出战
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_PET_FIGHTING")]
    public class PKS_CZ_PET_FIGHTING : global::ProtoBuf.IExtensible
    {

        private ulong _Uid;
        /// <summary>
        /// Unsigned 64-bit varint under key 08; Uid = 5 gives 08 05.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong Uid
        {
            get { return _Uid; }
            set { _Uid = value; }
        }

        private bool _IsFighting;
        /// <summary>
        /// Both states are sent explicitly: Uid 5 with IsFighting false encodes as 08 05 10 00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "IsFighting", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsFighting
        {
            get { return _IsFighting; }
            set { _IsFighting = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
