/*
 * Protobuf-net message contract holding one required 32-bit instance id at field 1.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_QUEST_PLAY_WRAP")]
  public class PKS_CZ_QUEST_PLAY_WRAP : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_QUEST_PLAY_WRAP() {}
    
    private int _instanceID;
    /// <summary>
    /// The schema name here is instanceID; the wire only sees field number 1, tag 0x08.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"instanceID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int instanceID
    {
      get { return _instanceID; }
      set { _instanceID = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
