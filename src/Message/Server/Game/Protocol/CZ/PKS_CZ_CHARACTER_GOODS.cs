/*
 * Protobuf-net message contract holding one required 32-bit target instance id at field 1, with
 * unknown fields preserved in an extension object.
 */
namespace Message.Server.Game.Protocol.CZ
{
  /// <summary>
  /// Marked Serializable as well, so the type can also go through .NET runtime serialization,
  /// separately from its protobuf contract.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_CHARACTER_GOODS")]
  public class PKS_CZ_CHARACTER_GOODS : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_CHARACTER_GOODS() {}
    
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
