/*
 * Protobuf-net message contract carrying two required 32-bit integers, a target instance id at
 * field 1 and a target type at field 2; both are always written, zeros included.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_CHARACTER_ATTACK")]
  public class PKS_CZ_CHARACTER_ATTACK : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_CHARACTER_ATTACK() {}
    
    private int _target_instance_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"target_instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_instance_id
    {
      get { return _target_instance_id; }
      set { _target_instance_id = value; }
    }
    private int _target_type;
    /// <summary>
    /// With two's-complement encoding a type of 3 is the two bytes 0x10 0x03, while -1 grows to
    /// eleven bytes including the tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"target_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_type
    {
      get { return _target_type; }
      set { _target_type = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
