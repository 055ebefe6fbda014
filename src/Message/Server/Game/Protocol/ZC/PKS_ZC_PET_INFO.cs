/*
 * Describes one pet for the client: its instance id, a 64-bit pet_uid, type, hp, level, position,
 * buffs, owner's instance id and two int flags, isExist and isEquip. PKS_ZC_PET_REMOVE names the
 * pet by instance id together with the owner id. Scalars are required varints, position is a
 * nested PKS_ZC_VEC2 and buffs are a repeated list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
    [Serializable, ProtoContract(Name = @"PKS_ZC_PET_INFO")]
    public class PKS_ZC_PET_INFO : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_PET_INFO() { }

        private int _instance_id;
        /// <summary>
        /// pet_uid is a ulong, separate from the int instance_id. As an unsigned varint it takes at
        /// most ten bytes; for example, 300 takes two.
        /// </summary>
        private ulong _pet_uid;
        private int _type_id;
        private int _hp;
        private int _hp_max;
        private int _level;
        private PKS_ZC_VEC2 _pos;
        private int _owner_instance_id;
        /// <summary>
        /// Created with the object and exposed without a setter. Decoding appends buffs to it, so
        /// it is empty, never null, for a pet with none.
        /// </summary>
        private readonly List<PKS_ZC_BUFF> _buff_list = new List<PKS_ZC_BUFF>();
        /// <summary>
        /// isExist and isEquip are ints rather than bools, so the wire can carry any int value;
        /// nothing in this class limits them to 0 and 1.
        /// </summary>
        private int _isExist;
        private int _isEquip;

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int instance_id
        {
            get { return _instance_id; }
            set { _instance_id = value; }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"pet_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong pet_uid
        {
            get { return _pet_uid; }
            set { _pet_uid = value; }
        }

        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"type_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type_id
        {
            get { return _type_id; }
            set { _type_id = value; }
        }

        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }

        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"hp_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hp_max
        {
            get { return _hp_max; }
            set { _hp_max = value; }
        }

        [ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        [ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_VEC2 pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        [ProtoBuf.ProtoMember(8, Name = @"buff_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PKS_ZC_BUFF> buff_list
        {
            get { return _buff_list; }
        }

        [ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"owner_instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int owner_instance_id
        {
            get { return _owner_instance_id; }
            set { _owner_instance_id = value; }
        }

        /// <summary>
        /// Required like the other scalars, so isExist and isEquip are written even when 0.
        /// </summary>
        [ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"isExist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isExist
        {
            get { return _isExist; }
            set { _isExist = value; }
        }

        [ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"isEquip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isEquip
        {
            get { return _isEquip; }
            set { _isEquip = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
