/*
 * Reports the outcome of sending a wedding invitation as one required integer on tag 1.
 */
#pragma warning disable 1591

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_LOVER_SEND_WEDDINGINVITATION")]
    public partial class PKS_ZC_LOVER_SEND_WEDDINGINVITATION : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_LOVER_SEND_WEDDINGINVITATION() {}
        
        /// <summary>
        /// The code is a raw int, not an enum, so this class defines no named outcomes; a 0 result
        /// is still written because the member is required.
        /// </summary>
        private int _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

#pragma warning restore 1591
