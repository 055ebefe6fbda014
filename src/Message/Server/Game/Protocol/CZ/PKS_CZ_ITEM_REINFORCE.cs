/*
 * Protobuf-net message contract with a required unsigned 64-bit item id at field 1 and a required
 * 32-bit slot id at field 2, both always written.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_ITEM_REINFORCE")]
  public class PKS_CZ_ITEM_REINFORCE : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_ITEM_REINFORCE() {}
    
    private ulong _item_uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong item_uid
    {
      get { return _item_uid; }
      set { _item_uid = value; }
    }
    private int _slot_id;
    /// <summary>
    /// Encoded as tag 0x10 followed by the slot id as a varint, so slot 2 gives 0x10 0x02 and slot
    /// 0 still gives 0x10 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"slot_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int slot_id
    {
      get { return _slot_id; }
      set { _slot_id = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
