/*
 * Defines a protobuf-net message carrying a single integer, Money, on tag 1, plus storage for
 * fields it does not declare.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_ACCUMULATE_REWARD")]
  public class PKS_CZ_ACCUMULATE_REWARD : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private int _Money;
    public PKS_CZ_ACCUMULATE_REWARD() {}

    /// <summary>
    /// IsRequired makes protobuf-net write the field even when Money is 0, so the peer always sees
    /// tag 1: zero encodes as 0x08, 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Money {
      get { return _Money; }
      set { _Money = value; }
    }
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
