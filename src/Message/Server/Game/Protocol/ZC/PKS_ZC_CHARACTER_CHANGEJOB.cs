/*
 * Sends a character's full state after a job change as four required nested messages: info, stat,
 * nature and currencies, at tags 1 to 4. The fields, tags and types are the same as in
 * PKS_ZC_CHARACTER_ENTER, so both contracts produce the same byte layout for the same content
 * while remaining separate types. Each nested message is written length-prefixed.
 */
using System;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PKS_ZC_CHARACTER_CHANGEJOB")]
    public class PKS_ZC_CHARACTER_CHANGEJOB : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_CHARACTER_CHANGEJOB() { }

        /// <summary>
        /// These fields hold references that are set by the caller or by deserialization. The
        /// message does not create or copy the nested objects, so each stays null until it is
        /// assigned.
        /// </summary>
        private PKS_ZC_CHARACTER_INFO _info;
        private PKS_ZC_CHARACTER_STAT _stat;
        private PKS_ZC_NATURELIST _nature;
        private PKS_ZC_Currencies _currencies;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_CHARACTER_INFO info
        {
            get { return _info; }
            set { _info = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"stat", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_CHARACTER_STAT stat
        {
            get { return _stat; }
            set { _stat = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nature", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_NATURELIST nature
        {
            get { return _nature; }
            set { _nature = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"currencies", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_Currencies currencies
        {
            get { return _currencies; }
            set { _currencies = value; }
        }       

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
  }
