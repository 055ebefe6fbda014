/*
 * Protobuf-net message contract with a required 32-bit target id at field 1 and a required 32-bit
 * target type at field 2, matching the attack request's layout.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_QUEST_WRAP")]
  public class PKS_CZ_QUEST_WRAP : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_QUEST_WRAP() {}
    
    private int _targetID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"targetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int targetID
    {
      get { return _targetID; }
      set { _targetID = value; }
    }
    private int _targetType;
    /// <summary>
    /// A target type of 2 encodes as 0x10 0x02; both fields go out in number order.
    /// </summary>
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
