/*
 * Protobuf-net message contract pairing a required string at field 1 with a required 32-bit
 * integer at field 2.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_CHARACTER_AUTOPATHFINDING")]
  public class PKS_CZ_CHARACTER_AUTOPATHFINDING : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_CHARACTER_AUTOPATHFINDING() {}
    
    private string _targetName;
    /// <summary>
    /// Strings use the length-delimited wire type, so the tag is 0x0A followed by the UTF-8 byte
    /// count and the bytes; "ab" becomes 0x0A 0x02 0x61 0x62.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"targetName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string targetName
    {
      get { return _targetName; }
      set { _targetName = value; }
    }
    private int _targetType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"targetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int targetType
    {
      get { return _targetType; }
      set { _targetType = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
