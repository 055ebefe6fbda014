/*
 * Declares a protobuf-net message with no fields, so its body is empty on the wire and the message
 * type alone carries the meaning.
 */
#pragma warning disable 1591

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_LOVER_GOTO_PRIEST")]
    public partial class PKS_ZC_LOVER_GOTO_PRIEST : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_LOVER_GOTO_PRIEST() {}
        
        /// <summary>
        /// Fields from a peer that this class doesn't declare are kept here on read.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

#pragma warning restore 1591
