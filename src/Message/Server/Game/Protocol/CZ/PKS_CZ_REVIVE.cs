/*
 * Protobuf-net message contract holding a single required 32-bit type value at field 1.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_REVIVE")]
  public class PKS_CZ_REVIVE : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_REVIVE() {}
    
    private int _type;
    /// <summary>
    /// A type of 0 still produces 0x08 0x00 because the field is required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
