/*
 * Protobuf-net message contract with the same single-field layout as the goods request: a required
 * 32-bit target instance id at field 1.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_CHARACTER_TRIGGER")]
  public class PKS_CZ_CHARACTER_TRIGGER : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Protobuf-net builds instances through this parameterless constructor when reading a message,
    /// then sets each field it finds.
    /// </summary>
    public PKS_CZ_CHARACTER_TRIGGER() {}
    
    private int _target_instance_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"target_instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_instance_id
    {
      get { return _target_instance_id; }
      set { _target_instance_id = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
