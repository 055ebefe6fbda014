/*
 * Defines a protobuf-net message carrying one integer, Days, on tag 1, plus storage for unknown
 * fields.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_RECHARGE_TREASURE_DAYS")]
  public class PKS_CZ_GET_RECHARGE_TREASURE_DAYS : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private int _Days;
    public PKS_CZ_GET_RECHARGE_TREASURE_DAYS() {}

    /// <summary>
    /// TwosComplement writes a plain varint, so Days = 7 takes one byte after tag 0x08, and values
    /// of 128 or more take two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Days {
      get { return _Days; }
      set { _Days = value; }
    }
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
