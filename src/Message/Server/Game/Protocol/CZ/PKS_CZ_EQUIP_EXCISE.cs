/*
 * Protobuf-net message contract with three required fields written in number order: an unsigned
 * 64-bit item id, a 32-bit slot id and a boolean flag.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_EQUIP_EXCISE")]
  public class PKS_CZ_EQUIP_EXCISE : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_EQUIP_EXCISE() {}
    
    private ulong _ItemUid;
    /// <summary>
    /// Unsigned, so every 64-bit value stays non-negative; the varint takes one to ten bytes after
    /// the tag 0x08.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ItemUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong ItemUid
    {
      get { return _ItemUid; }
      set { _ItemUid = value; }
    }
    private int _SlotId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"SlotId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SlotId
    {
      get { return _SlotId; }
      set { _SlotId = value; }
    }
    private bool _IsVip;
    /// <summary>
    /// Booleans travel as a one-byte varint, so true at field 3 is 0x18 0x01 and false is 0x18
    /// 0x00; being required, false is still sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"IsVip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsVip
    {
      get { return _IsVip; }
      set { _IsVip = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
