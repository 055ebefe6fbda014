/*
 * Describes one derived object's identity, health, position, buffs, lifetime and owner for the
 * client as a protobuf-net message. PKS_ZC_DERIVE_REMOVE refers to such an object by the same int
 * instance id. Scalars are required, position is a nested PKS_ZC_VEC2 and buffs are a repeated
 * list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
    [Serializable, ProtoBuf.ProtoContract(Name = @"PKS_ZC_DERIVE_INFO")]
    public class PKS_ZC_DERIVE_INFO : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_DERIVE_INFO() { }

        private int _instance_id;
        private int _type_id;
        private int _hp;
        private int _hp_max;
        private PKS_ZC_VEC2 _pos;
        /// <summary>
        /// life and elapsed_life are doubles while every other scalar is an int. The DataFormat on
        /// their members decides how protobuf-net encodes them, so it must be the same on sender
        /// and receiver.
        /// </summary>
        private double _life;
        /// <summary>
        /// Holds another object's instance id, in the same int form as instance_id.
        /// </summary>
        private int _owner_instance_id;
        private double _elapsed_life;
        private int _level;
        /// <summary>
        /// Readonly and created with the object. Decoded buffs are appended through the getter, so
        /// an object with no buffs decodes with an empty list.
        /// </summary>
        private readonly List<PKS_ZC_BUFF> _buff_list = new List<PKS_ZC_BUFF>();

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int instance_id
        {
            get { return _instance_id; }
            set { _instance_id = value; }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"type_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type_id
        {
            get { return _type_id; }
            set { _type_id = value; }
        }

        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }

        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"hp_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hp_max
        {
            get { return _hp_max; }
            set { _hp_max = value; }
        }

        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_VEC2 pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        /// <summary>
        /// Tag numbers run 5 then 7 here, and life takes 8. The wire layout follows these numbers,
        /// not the order of properties, so a new member needs a number not already used in this
        /// class.
        /// </summary>
        [ProtoBuf.ProtoMember(7, Name = @"buff_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PKS_ZC_BUFF> buff_list
        {
            get { return _buff_list; }
        }

        /// <summary>
        /// IsRequired writes life even when it is 0.0. With elapsed_life also required, the pair is
        /// always sent together.
        /// </summary>
        [ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"life", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double life
        {
            get { return _life; }
            set { _life = value; }
        }

        [ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"owner_instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int owner_instance_id
        {
            get { return _owner_instance_id; }
            set { _owner_instance_id = value; }
        }

        [ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"elapsed_life", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double elapsed_life
        {
            get { return _elapsed_life; }
            set { _elapsed_life = value; }
        }

        [ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }


        /// <summary>
        /// Stores tags this contract does not declare so they are written back out on
        /// re-serialization. GetExtensionObject creates the store only when createIfMissing is
        /// true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
