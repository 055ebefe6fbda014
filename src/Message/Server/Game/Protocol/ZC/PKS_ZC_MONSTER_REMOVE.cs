/*
 * Tells the client to drop one monster by instance id (tag 1), with isDead (tag 2) saying whether
 * the removal is a death. Both fields are required, so isDead is written even when false, encoded
 * as a varint 0 or 1.
 */
using System;
using ProtoBuf;


namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PKS_ZC_MONSTER_REMOVE")]
    public class PKS_ZC_MONSTER_REMOVE : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_MONSTER_REMOVE() { }

        private int _instance_id;
        private bool _isDead;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int instance_id
        {
            get { return _instance_id; }
            set { _instance_id = value; }
        }


        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isDead", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isDead
        {
            get { return _isDead; }
            set { _isDead = value; }
        }


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


}
