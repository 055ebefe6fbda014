/*
 * Carries a single required result code as a protobuf-net message. Because result is required,
 * even SUCCESS is written, as the bytes 0x08 0x00.
 */
namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_LEAVE_WORLD")]
    public class PKS_ZC_LEAVE_WORLD : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_LEAVE_WORLD() {}
        
        private PKS_ZC_LEAVE_WORLD.RESULT _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_ZC_LEAVE_WORLD.RESULT result
        {
            get { return _result; }
            set { _result = value; }
        }
        
        /// <summary>
        /// SUCCESS is the only member, so 0 is the only value this enum defines.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
        public enum RESULT
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
            SUCCESS = 0
        }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
