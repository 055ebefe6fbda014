/*
 * Protobuf-net message contract holding one required 32-bit integer as field 1, with a slot that
 * keeps unrecognised fields across a read and rewrite.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_ADD_INVENTORY_COUNT")]
  public class PKS_CZ_ADD_INVENTORY_COUNT : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_ADD_INVENTORY_COUNT() {}
    
    private int _InstanceId;
    /// <summary>
    /// Written even when zero because it is required; a value of 150 encodes as tag 0x08 followed
    /// by the bytes 0x96 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"InstanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int InstanceId
    {
      get { return _InstanceId; }
      set { _InstanceId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
