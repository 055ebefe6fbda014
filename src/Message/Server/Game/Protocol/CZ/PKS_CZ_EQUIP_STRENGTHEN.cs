/*
 * Protobuf-net message contract with a required unsigned 64-bit item id at field 1 and a required
 * boolean at field 2.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_EQUIP_STRENGTHEN")]
  public class PKS_CZ_EQUIP_STRENGTHEN : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_EQUIP_STRENGTHEN() {}
    
    private ulong _ItemUid;
    /// <summary>
    /// An id of 1 encodes as 0x08 0x01; the largest ulong takes ten bytes after the tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ItemUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong ItemUid
    {
      get { return _ItemUid; }
      set { _ItemUid = value; }
    }
    private bool _IsCostAll;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"IsCostAll", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsCostAll
    {
      get { return _IsCostAll; }
      set { _IsCostAll = value; }
    }
    /// <summary>
    /// Created lazily by protobuf-net only when unknown fields must be stored.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
