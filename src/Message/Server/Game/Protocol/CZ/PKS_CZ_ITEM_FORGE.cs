/*
 * Protobuf-net message contract with a required 32-bit type id at field 1 and a required 32-bit
 * count at field 2.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_ITEM_FORGE")]
  public class PKS_CZ_ITEM_FORGE : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_ITEM_FORGE() {}
    
    private int _TypeId;
    /// <summary>
    /// Because only field numbers reach the wire, this message's bytes match the combine request
    /// with the same values; the receiver must know which one it expects.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"TypeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TypeId
    {
      get { return _TypeId; }
      set { _TypeId = value; }
    }
    private int _Number;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Number
    {
      get { return _Number; }
      set { _Number = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
