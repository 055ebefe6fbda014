/*
 * Tells the client to drop one derived object by its instance id, the same tag-1 int that
 * PKS_ZC_DERIVE_INFO uses. IsRequired makes the id be written even when it is 0, and unknown tags
 * are kept by the extension hook.
 */
using System;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PKS_ZC_DERIVE_REMOVE")]
    public class PKS_ZC_DERIVE_REMOVE : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_DERIVE_REMOVE() { }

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
