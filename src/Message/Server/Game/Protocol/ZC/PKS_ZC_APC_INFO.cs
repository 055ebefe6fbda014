/*
 * Sends one APC's description to the client as a protobuf-net message with three parts: a required
 * character summary (tag 1), a repeated buff list (tag 2) and the required instance id of its
 * owner (tag 3). The serializer fills the object through its properties. Any tags this class does
 * not declare are kept in extensionObject, so they survive a read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PKS_ZC_APC_INFO")]
    public class PKS_ZC_APC_INFO : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_APC_INFO() { }

        private PKS_ZC_CHAR_SIMPLE_INFO _info;
        /// <summary>
        /// Created once and never replaced. Because the property has no setter, protobuf-net
        /// appends decoded buffs into this same list, so it is empty rather than null when no buffs
        /// arrive.
        /// </summary>
        private readonly List<PKS_ZC_BUFF> _buff_list = new List<PKS_ZC_BUFF>();
        private int _owner_instance_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_CHAR_SIMPLE_INFO info
        {
            get { return _info; }
            set { _info = value; }
        }



        [global::ProtoBuf.ProtoMember(2, Name = @"buff_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PKS_ZC_BUFF> buff_list
        {
            get { return _buff_list; }
        }


        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"owner_instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int owner_instance_id
        {
            get { return _owner_instance_id; }
            set { _owner_instance_id = value; }
        }


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
