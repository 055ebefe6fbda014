/*
 * Protobuf-net message contract pairing a required 32-bit id at field 1 with a repeated list of
 * 32-bit ids at field 2. The list is created with the object and filled in place on
 * deserialization.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_CARD_EVOLUTION")]
  public class PKS_CZ_CARD_EVOLUTION : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_CARD_EVOLUTION() {}
    
    private int _card_uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"card_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int card_uid
    {
      get { return _card_uid; }
      set { _card_uid = value; }
    }
    /// <summary>
    /// Readonly and getter-only, so callers add to this list instead of replacing it; an empty list
    /// writes nothing, and otherwise each entry gets its own 0x10 tag.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _recipe_card_list = new global::System.Collections.Generic.List<int>();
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
