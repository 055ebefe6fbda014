/*
 * Protobuf-net message with three required members: ulong Uid (field 1), ulong ItemUid (field 2)
 * and int ItemNum (field 3), written in that tag order.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 获取精灵经验
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_PET_GAIN_EXP")]
    public class PKS_CZ_PET_GAIN_EXP : global::ProtoBuf.IExtensible
    {

        private ulong _Uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong Uid
        {
            get { return _Uid; }
            set { _Uid = value; }
        }

        private ulong _ItemUid;
        /// <summary>
        /// Key 0x10 for a field 2 varint; ItemUid = 9 gives 10 09.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "ItemUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong ItemUid
        {
            get { return _ItemUid; }
            set { _ItemUid = value; }
        }

        private int _ItemNum;
        /// <summary>
        /// ItemNum is a signed int; 4 encodes as 18 04, while a negative count would take ten value
        /// bytes after the key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "ItemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemNum
        {
            get { return _ItemNum; }
            set { _ItemNum = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
