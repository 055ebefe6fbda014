/*
 * Wraps only the character summary (PKS_ZC_CHAR_SIMPLE_INFO, tag 1) for a job change, a lighter
 * counterpart to PKS_ZC_CHARACTER_CHANGEJOB, which carries full info, stat, nature and currencies.
 * The summary is encoded as a length-prefixed nested message, and unknown tags are preserved
 * through the extension hook.
 */
using System;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PKS_ZC_CHARACTER_CHANGEJOB_BROADCAST")]
    public class PKS_ZC_CHARACTER_CHANGEJOB_BROADCAST : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_CHARACTER_CHANGEJOB_BROADCAST() { }

        private PKS_ZC_CHAR_SIMPLE_INFO _info;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_CHAR_SIMPLE_INFO info
        {
            get { return _info; }
            set { _info = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
