/*
 * Protobuf-net message contract with a required unsigned 64-bit item id at field 1 and a required
 * boolean at field 2, laid out exactly like the strengthen request.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_EQUIP_STAR")]
  public class PKS_CZ_EQUIP_STAR : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_EQUIP_STAR() {}
    
    private ulong _ItemUid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ItemUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong ItemUid
    {
      get { return _ItemUid; }
      set { _ItemUid = value; }
    }
    private bool _IsCostAll;
    /// <summary>
    /// Required, so false is emitted as 0x10 0x00 rather than left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"IsCostAll", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsCostAll
    {
      get { return _IsCostAll; }
      set { _IsCostAll = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
