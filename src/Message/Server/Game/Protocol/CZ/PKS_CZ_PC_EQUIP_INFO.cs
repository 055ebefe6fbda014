/*
 * Protobuf-net message contract with a required 32-bit instance id at field 1 and a required
 * boolean at field 2.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_PC_EQUIP_INFO")]
  public class PKS_CZ_PC_EQUIP_INFO : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_PC_EQUIP_INFO() {}
    
    private int _instance_id;
    /// <summary>
    /// Signed 32-bit with plain varint encoding, so 1 is the single byte 0x01 after tag 0x08.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int instance_id
    {
      get { return _instance_id; }
      set { _instance_id = value; }
    }
    private bool _is_apc;
    /// <summary>
    /// Sent even when false because it is required: false is 0x10 0x00 and true is 0x10 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"is_apc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_apc
    {
      get { return _is_apc; }
      set { _is_apc = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
