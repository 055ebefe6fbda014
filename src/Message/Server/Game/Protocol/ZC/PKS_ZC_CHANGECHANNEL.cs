/*
 * Carries the result of a channel change as one required enum field, sent on the wire as the
 * varint of its numeric value.
 */
using System;
using ProtoBuf;



namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PKS_ZC_CHANGECHANNEL")]
    public class PKS_ZC_CHANGECHANNEL : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_CHANGECHANNEL() { }

        private PKS_ZC_CHANGECHANNEL.RESULT _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_ZC_CHANGECHANNEL.RESULT result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Wire values come from the Value in each ProtoEnum attribute, not from member order.
        /// Renumbering a member changes what a peer built against the current numbers decodes.
        /// SUCCESS is 0, the field default, so a new message reports success until result is set to
        /// FAILED_FULL.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"RESULT")]
        public enum RESULT
        {

            [global::ProtoBuf.ProtoEnum(Name = @"SUCCESS", Value = 0)]
            SUCCESS = 0,

            [global::ProtoBuf.ProtoEnum(Name = @"FAILED_FULL", Value = 1)]
            FAILED_FULL = 1
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
