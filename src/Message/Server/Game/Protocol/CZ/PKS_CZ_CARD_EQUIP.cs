/*
 * Protobuf-net message contract with two required fields, written in number order: an unsigned
 * 64-bit id at field 1 and a 32-bit index at field 2. Fields it does not declare are kept in a
 * lazily created extension object.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_CARD_EQUIP")]
  public class PKS_CZ_CARD_EQUIP : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_CARD_EQUIP() {}
    
    private ulong _card_uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"card_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong card_uid
    {
      get { return _card_uid; }
      set { _card_uid = value; }
    }
    private int _equip_index;
    /// <summary>
    /// The tag for field 2 as a varint is (2 &lt;&lt; 3) | 0 = 0x10; a negative index takes ten
    /// bytes under two's-complement encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"equip_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equip_index
    {
      get { return _equip_index; }
      set { _equip_index = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
