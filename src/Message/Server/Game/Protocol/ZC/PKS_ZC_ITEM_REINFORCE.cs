/*
 * Reports a reinforce outcome as a protobuf-net message: a result code, the uid of the item
 * concerned, and a slot id and slot state as plain ints. All four fields are required, so a
 * message carries every one of them even when result is FAIL.
 */
namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_ITEM_REINFORCE")]
    public class PKS_ZC_ITEM_REINFORCE : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_ITEM_REINFORCE() {}
        
        private PKS_ZC_ITEM_REINFORCE.RESULT _result;
        /// <summary>
        /// Here the result comes first under tag 1. Readers match fields by number, not by
        /// position, so this order has no effect on decoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_ZC_ITEM_REINFORCE.RESULT result
        {
            get { return _result; }
            set { _result = value; }
        }
        private ulong _item_uid;
        /// <summary>
        /// item_uid is a ulong like PKS_ZC_ITEM.uid and is sent as a varint of one to ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"item_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong item_uid
        {
            get { return _item_uid; }
            set { _item_uid = value; }
        }
        private int _slot_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"slot_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int slot_id
        {
            get { return _slot_id; }
            set { _slot_id = value; }
        }
        private int _slot_state;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"slot_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int slot_state
        {
            get { return _slot_state; }
            set { _slot_state = value; }
        }
        
        /// <summary>
        /// Only SUCCESS and FAIL are defined, and a new instance reports SUCCESS until result is
        /// set.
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
