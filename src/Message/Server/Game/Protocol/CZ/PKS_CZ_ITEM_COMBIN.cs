/*
 * Protobuf-net message contract with two required 32-bit integers, a type id at field 1 and a
 * count at field 2, identical in layout to the forge request.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_ITEM_COMBIN")]
  public class PKS_CZ_ITEM_COMBIN : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_ITEM_COMBIN() {}
    
    private int _TypeId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"TypeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TypeId
    {
      get { return _TypeId; }
      set { _TypeId = value; }
    }
    private int _Number;
    /// <summary>
    /// A count of 3 is written as 0x10 0x03; nothing here limits the range, so zero or negative
    /// counts pass through as they are.
    /// </summary>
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
