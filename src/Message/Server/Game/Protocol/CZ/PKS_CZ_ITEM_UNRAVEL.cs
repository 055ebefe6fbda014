/*
 * Protobuf-net message contract with a required unsigned 64-bit id at field 1 and a required
 * 32-bit count at field 2, the same layout as the first two fields of the use request.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_ITEM_UNRAVEL")]
  public class PKS_CZ_ITEM_UNRAVEL : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_ITEM_UNRAVEL() {}
    
    private ulong _Uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Uid
    {
      get { return _Uid; }
      set { _Uid = value; }
    }
    private int _Num;
    /// <summary>
    /// A negative count stays a valid value on the wire, taking ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Num
    {
      get { return _Num; }
      set { _Num = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
