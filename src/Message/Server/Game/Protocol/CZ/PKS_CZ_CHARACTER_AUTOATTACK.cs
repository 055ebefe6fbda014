/*
 * Protobuf-net message contract with a single required 32-bit integer, range, at field 1, plus
 * storage for unrecognised fields.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_CHARACTER_AUTOATTACK")]
  public class PKS_CZ_CHARACTER_AUTOATTACK : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_CHARACTER_AUTOATTACK() {}
    
    private int _range;
    /// <summary>
    /// Required, so a range of 0 still goes out as 0x08 0x00 rather than being omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"range", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int range
    {
      get { return _range; }
      set { _range = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
