/*
 * Protobuf-net message with a single required integer, CardUid, as field 1.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 卡牌卸下
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_MONSTERCARD_UNEQUIP")]
    public class PKS_CZ_MONSTERCARD_UNEQUIP : global::ProtoBuf.IExtensible
    {
        private int _CardUid;
        /// <summary>
        /// Carries one uid as a scalar rather than a list; a value of 0 is still written because
        /// the member is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "CardUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CardUid
        {
            get { return _CardUid; }
            set { _CardUid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
