/*
 * Protobuf-net message carrying two integer lists, CardUids at field 1 and CardSlots at field 2.
 * Nothing in the class ties the lists together or checks that their lengths match.
 */
using System;
using System.Collections.Generic;

namespace Message.Server.Game.Protocol.CZ
{
    // 卡牌替换
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_MONSTERCARD_EQUIP")]
    public class PKS_CZ_MONSTERCARD_EQUIP : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Getter-only and readonly: protobuf-net appends decoded elements to this existing list,
        /// and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _CardUids = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(1, Name = "CardUids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> CardUids
        {
            get { return _CardUids; }
        }

        private readonly global::System.Collections.Generic.List<int> _CardSlots = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Not packed, so each element gets its own key: CardSlots {1, 2} encodes as 10 01 10 02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = "CardSlots", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> CardSlots
        {
            get { return _CardSlots; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
