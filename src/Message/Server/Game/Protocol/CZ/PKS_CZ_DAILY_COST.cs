/*
 * Defines a protobuf-net message carrying one integer, Money, sent as field 1.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_DAILY_COST")]
  public class PKS_CZ_DAILY_COST : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private int _Money;
    public PKS_CZ_DAILY_COST() {}

    /// <summary>
    /// TwosComplement selects a plain varint rather than zigzag, so 127 fits in one byte, 128 needs
    /// two and any negative takes ten.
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
