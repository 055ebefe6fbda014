/*
 * Protobuf-net message contract with the same shape as the evolution request: a required 32-bit id
 * at field 1 and a repeated 32-bit list at field 2, the list owned by the object.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_CARD_UPGRADE")]
  public class PKS_CZ_CARD_UPGRADE : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_CARD_UPGRADE() {}
    
    private int _card_uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"card_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int card_uid
    {
      get { return _card_uid; }
      set { _card_uid = value; }
    }
    private readonly global::System.Collections.Generic.List<int> _recipe_card_list = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Not marked required, so when the field is absent the list is simply left empty; three
    /// entries 5, 6, 7 are written as 0x10 0x05 0x10 0x06 0x10 0x07.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"recipe_card_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<int> recipe_card_list
    {
      get { return _recipe_card_list; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
