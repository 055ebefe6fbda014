/*
 * Describes one character's complete state on entering: details, stats, nature list and
 * currencies, each a required nested message at tags 1 through 4. PKS_ZC_ENTER_ZONE embeds an
 * instance of this class as its myself field, so this layout is also decoded as part of the zone
 * entry reply. Its layout matches PKS_ZC_CHARACTER_CHANGEJOB exactly.
 */
using ProtoBuf;
using System;


namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PKS_ZC_CHARACTER_ENTER")]
    public class PKS_ZC_CHARACTER_ENTER : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_CHARACTER_ENTER() { }

        private PKS_ZC_CHARACTER_INFO _info;
        private PKS_ZC_CHARACTER_STAT _stat;
        private PKS_ZC_NATURELIST _nature;
        private PKS_ZC_Currencies _currencies;
        /// <summary>
        /// The four tag numbers define the byte layout. Changing one breaks decoding by any peer
        /// still using the old number, even if the property name stays the same.
        /// </summary>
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

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"currencies", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
