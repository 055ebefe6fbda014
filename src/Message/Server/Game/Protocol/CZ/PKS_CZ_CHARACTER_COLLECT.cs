/*
 * Protobuf-net message contract with one required 32-bit integer id at field 1.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_CHARACTER_COLLECT")]
  public class PKS_CZ_CHARACTER_COLLECT : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_CHARACTER_COLLECT() {}
    
    private int _TargetId;
    /// <summary>
    /// The Name value only labels the field in a generated schema; the wire carries field number 1,
    /// so renumbering breaks existing readers while renaming does not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"TargetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TargetId
    {
      get { return _TargetId; }
      set { _TargetId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
