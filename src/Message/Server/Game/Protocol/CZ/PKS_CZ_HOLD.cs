/*
 * Protobuf-net message contract carrying a single required 32-bit target instance id at field 1.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_HOLD")]
  public class PKS_CZ_HOLD : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_HOLD() {}
    
    private int _target_instance_id;
    /// <summary>
    /// Required, so an id of 0 is still sent as 0x08 0x00; 150 would be 0x08 0x96 0x01.
    /// </summary>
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
