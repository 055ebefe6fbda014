/*
 * Protobuf-net message carrying one integer, TypeId, as field 1, plus an extension slot that keeps
 * any fields this class does not declare.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 坐骑激活
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_ACTIVATE_MOUNTS")]
    public class PKS_CZ_ACTIVATE_MOUNTS : global::ProtoBuf.IExtensible
    {
        private int _TypeId;
        /// <summary>
        /// The member is required, so a zero TypeId is still written rather than omitted; TypeId =
        /// 5 encodes as bytes 08 05.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "TypeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int TypeId
        {
            get { return _TypeId; }
            set { _TypeId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
