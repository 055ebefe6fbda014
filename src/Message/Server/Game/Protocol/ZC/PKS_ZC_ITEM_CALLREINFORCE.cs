/*
 * Carries a result code together with the uid and type of a new item as a protobuf-net message.
 * All three fields are required, so each is written on every serialization.
 */
namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_ITEM_CALLREINFORCE")]
    public class PKS_ZC_ITEM_CALLREINFORCE : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_ITEM_CALLREINFORCE() {}
        
        private ulong _newItem_uid;
        /// <summary>
        /// newItem_uid has the same ulong type as PKS_ZC_ITEM.uid, so the two compare directly.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"newItem_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong newItem_uid
        {
            get { return _newItem_uid; }
            set { _newItem_uid = value; }
        }
        private int _newItem_type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"newItem_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int newItem_type
        {
            get { return _newItem_type; }
            set { _newItem_type = value; }
        }
        private PKS_ZC_ITEM_CALLREINFORCE.RESULT _result;
        /// <summary>
        /// A new instance holds SUCCESS (0) here, so a sender that never sets result reports
        /// success.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_ZC_ITEM_CALLREINFORCE.RESULT result
        {
            get { return _result; }
            set { _result = value; }
        }
        
        /// <summary>
        /// This RESULT is its own nested enum, separate from the RESULT types of the other messages
        /// even though the names repeat.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
        public enum RESULT
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
            SUCCESS = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=1)]
            FAIL = 1
        }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
