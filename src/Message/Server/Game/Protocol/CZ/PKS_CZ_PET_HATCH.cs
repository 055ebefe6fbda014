/*
 * Protobuf-net message with one required integer, pet_id, at field 1, plus an extension slot for
 * undeclared fields.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 召唤精灵
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_PET_HATCH")]
    public class PKS_CZ_PET_HATCH : global::ProtoBuf.IExtensible
    {
        private int _pet_id;
        /// <summary>
        /// Required, so pet_id 0 is still written as 08 00; 200 becomes 08 C8 01.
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
