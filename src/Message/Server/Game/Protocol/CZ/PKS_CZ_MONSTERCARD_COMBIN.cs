/*
 * Protobuf-net message with two required integers, CardId at field 1 and Type at field 2, written
 * in tag order.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
	// 卡片合成
	[System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_MONSTERCARD_COMBIN")]
    public class PKS_CZ_MONSTERCARD_COMBIN : global::ProtoBuf.IExtensible
    {

        private int _CardId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "CardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CardId
        {
            get { return _CardId; }
            set { _CardId = value; }
        }

        private int _Type;
        /// <summary>
        /// Field 2 varint uses key 0x10; with CardId 7 and Type 2, the whole message is 08 07 10
        /// 02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// Holds unknown fields read during deserialization, so they are written back out when the
        /// instance is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
