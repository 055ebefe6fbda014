/*
 * Holds one character's stats: its instance id (tag 1) and a repeated list of PKS_ZC_PROPERTY
 * entries (tag 2). PKS_ZC_CHARACTER_ENTER and PKS_ZC_CHARACTER_CHANGEJOB both nest it as their
 * stat field. The property list is created with the object and has no setter, so callers fill it
 * with Add and the deserializer appends to it. It decodes as empty, not null, when no entries are
 * sent.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PKS_ZC_CHARACTER_STAT")]
    public class PKS_ZC_CHARACTER_STAT : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_CHARACTER_STAT() { }
        
        private int _instance_id;
        private readonly global::System.Collections.Generic.List<PKS_ZC_PROPERTY> _property_list = new global::System.Collections.Generic.List<PKS_ZC_PROPERTY>();

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int instance_id
        {
            get { return _instance_id; }
            set { _instance_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, Name=@"property_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PKS_ZC_PROPERTY> property_list
        {
            get { return _property_list; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
