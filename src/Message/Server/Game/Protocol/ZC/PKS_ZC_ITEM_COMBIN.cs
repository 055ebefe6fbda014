/*
 * Pairs one embedded PKS_ZC_ITEM with a four-valued result code in a protobuf-net message. Both
 * fields are required, and the item is written as a length-delimited sub-message under tag 1.
 */
namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_ITEM_COMBIN")]
    public class PKS_ZC_ITEM_COMBIN : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_ITEM_COMBIN() {}
        
        private PKS_ZC_ITEM _item;
        /// <summary>
        /// The whole PKS_ZC_ITEM is nested here, so every required field of that type is also
        /// serialized inside this message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_ITEM item
        {
            get { return _item; }
            set { _item = value; }
        }
        private PKS_ZC_ITEM_COMBIN.RESULT _result;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_ZC_ITEM_COMBIN.RESULT result
        {
            get { return _result; }
            set { _result = value; }
        }
        
        /// <summary>
        /// Values 2 and 3 add two outcomes to SUCCESS and FAIL. The reader tells all four apart
        /// only by their wire numbers 0 to 3.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
        public enum RESULT
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
            SUCCESS = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=1)]
            FAIL = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"CHECKSUCCESS", Value=2)]
            CHECKSUCCESS = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"CHECKFAIL", Value=3)]
            CHECKFAIL = 3
        }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
