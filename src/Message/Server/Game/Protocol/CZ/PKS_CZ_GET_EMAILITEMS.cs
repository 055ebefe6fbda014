/*
 * Protobuf-net message contract with a required 32-bit integer at field 1 and a required unsigned
 * 64-bit item id at field 2; both are written even when zero.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_EMAILITEMS")]
  public class PKS_CZ_GET_EMAILITEMS : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_GET_EMAILITEMS() {}
    
    private int _IsGetAll;
    /// <summary>
    /// An int rather than a bool, so any 32-bit value round-trips; 1 encodes as 0x08 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"IsGetAll", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int IsGetAll
    {
      get { return _IsGetAll; }
      set { _IsGetAll = value; }
    }
    private ulong _ItemUid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ItemUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong ItemUid
    {
      get { return _ItemUid; }
      set { _ItemUid = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
