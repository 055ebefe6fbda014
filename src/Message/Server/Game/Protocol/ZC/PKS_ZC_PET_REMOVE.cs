/*
 * Tells the client to drop one pet, identified by its instance id and its owner's instance id,
 * with isDead saying whether the removal is a death. All three fields are required and written
 * even at their defaults of 0, 0 and false.
 */
using System;
using ProtoBuf;


namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PKS_ZC_PET_REMOVE")]
    public class PKS_ZC_PET_REMOVE : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_PET_REMOVE() { }

        private int _instance_id;
        /// <summary>
        /// Carries the same kind of owner id that PKS_ZC_PET_INFO sends at tag 9, but here it is
        /// tag 2. Because the tags differ, each message must be decoded with its own contract.
        /// </summary>
        private int _owner_instance_id;
        private bool _isDead;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int instance_id
        {
            get { return _instance_id; }
            set { _instance_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"owner_instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int owner_instance_id
        {
            get { return _owner_instance_id; }
            set { _owner_instance_id = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"isDead", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
