/*
 * Protobuf-net message carrying one repeated integer field, CardUids at tag 1; an instance with an
 * empty list encodes to no bytes.
 */
using System;
using System.Collections.Generic;

namespace Message.Server.Game.Protocol.CZ
{
    // 卡牌强化
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_MONSTERCARD_REINFORCE")]
    public class PKS_CZ_MONSTERCARD_REINFORCE : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<int> _CardUids = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Unpacked repeated field: {3, 4} becomes 08 03 08 04, and duplicates are kept in their
        /// order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = "CardUids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> CardUids
        {
            get { return _CardUids; }
        }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
