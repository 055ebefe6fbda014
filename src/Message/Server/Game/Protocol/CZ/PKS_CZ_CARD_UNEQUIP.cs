/*
 * Protobuf-net message contract with one required unsigned 64-bit id at field 1, encoded as a
 * plain varint, plus storage for fields it does not recognise.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_CARD_UNEQUIP")]
  public class PKS_CZ_CARD_UNEQUIP : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_CARD_UNEQUIP() {}
    
    private ulong _card_uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"card_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong card_uid
    {
      get { return _card_uid; }
      set { _card_uid = value; }
    }
    /// <summary>
    /// Stays null until protobuf-net asks for it with createIfMissing set.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
