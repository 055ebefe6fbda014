/*
 * Protobuf-net message with a single required integer, pet_id, at field 1, and an extension slot
 * for undeclared fields.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 精灵购买
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_PET_BUY")]
    public class PKS_CZ_PET_BUY : global::ProtoBuf.IExtensible
    {
        private int _pet_id;
        /// <summary>
        /// Signed 32-bit varint; pet_id = 12 encodes as 08 0C, while a negative id would take ten
        /// value bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pet_id
        {
            get { return _pet_id; }
            set { _pet_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
