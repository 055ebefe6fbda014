/*
 * Tells the client to drop one APC, identified by the instance id in tag 1. IsRequired makes the
 * serializer write the id even when it is 0, and unknown tags received with it are stored by the
 * extension hook and written back out when the message is serialized again.
 */
using System;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PKS_ZC_APC_REMOVE")]
    public class PKS_ZC_APC_REMOVE : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_APC_REMOVE() { }

        private int _instance_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int instance_id
        {
            get { return _instance_id; }
            set { _instance_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
