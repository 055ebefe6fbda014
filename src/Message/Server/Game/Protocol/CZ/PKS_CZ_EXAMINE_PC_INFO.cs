/*
 * Protobuf-net message contract holding one required 32-bit integer id at field 1.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_EXAMINE_PC_INFO")]
  public class PKS_CZ_EXAMINE_PC_INFO : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_EXAMINE_PC_INFO() {}
    
    private int _Uid;
    /// <summary>
    /// Signed here, so under two's-complement encoding any negative id costs ten bytes after the
    /// tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Uid
    {
      get { return _Uid; }
      set { _Uid = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
