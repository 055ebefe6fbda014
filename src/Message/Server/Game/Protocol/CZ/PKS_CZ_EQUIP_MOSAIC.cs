/*
 * Protobuf-net message contract with four required fields: the same item id, slot id and boolean
 * flag as the excise request at fields 1 to 3, plus a 32-bit gem id at field 4.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_EQUIP_MOSAIC")]
  public class PKS_CZ_EQUIP_MOSAIC : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_EQUIP_MOSAIC() {}
    
    private ulong _ItemUid;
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
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"IsVip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsVip
    {
      get { return _IsVip; }
      set { _IsVip = value; }
    }
    private int _GemId;
    /// <summary>
    /// Field 4 as a varint has tag (4 &lt;&lt; 3) | 0 = 0x20, so a gem id of 300 encodes as 0x20
    /// 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"GemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GemId
    {
      get { return _GemId; }
      set { _GemId = value; }
    }
    /// <summary>
    /// Holds fields from the stream whose numbers this class does not declare, so they are written
    /// back out unchanged.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
