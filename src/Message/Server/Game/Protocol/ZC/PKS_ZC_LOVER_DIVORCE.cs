/*
 * Reports a divorce outcome to the client as one integer Result under protobuf tag 1, with an
 * extension slot that keeps undeclared fields.
 */
#pragma warning disable 1591

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_LOVER_DIVORCE")]
    public partial class PKS_ZC_LOVER_DIVORCE : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_LOVER_DIVORCE() {}
        
        private int _Result;
        /// <summary>
        /// TwosComplement writes the int as a plain varint: a code of 1 takes one byte, while any
        /// negative code takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

#pragma warning restore 1591
