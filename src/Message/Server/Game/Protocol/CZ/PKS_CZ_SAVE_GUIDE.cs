/*
 * Protobuf-net message contract holding one required 32-bit guide id at field 1, with unknown
 * fields kept for round-tripping.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_SAVE_GUIDE")]
  public class PKS_CZ_SAVE_GUIDE : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_SAVE_GUIDE() {}
    
    private int _GuideId;
    /// <summary>
    /// A guide id of 200 encodes as 0x08 0xC8 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"GuideId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuideId
    {
      get { return _GuideId; }
      set { _GuideId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
