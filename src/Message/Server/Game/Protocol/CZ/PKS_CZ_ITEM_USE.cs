/*
 * Protobuf-net message contract with three required fields: an unsigned 64-bit id at field 1, a
 * 32-bit count at field 2 and a 32-bit use type at field 3.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_ITEM_USE")]
  public class PKS_CZ_ITEM_USE : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_ITEM_USE() {}
    
    private ulong _Uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Uid
    {
      get { return _Uid; }
      set { _Uid = value; }
    }
    private int _Num;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Num
    {
      get { return _Num; }
      set { _Num = value; }
    }
    private int _UseType;
    /// <summary>
    /// The tag for field 3 is 0x18; a reader whose contract declares only fields 1 and 2 keeps this
    /// one in its extension object rather than failing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"UseType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UseType
    {
      get { return _UseType; }
      set { _UseType = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
