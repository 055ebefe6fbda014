/*
 * Defines a protobuf-net message with two integers, page on tag 1 and camp on tag 2, each written
 * even when zero.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_CAMP_HONOR_BATTLE_RANK")]
  public class PKS_CZ_CAMP_HONOR_BATTLE_RANK : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private int _page;
    private int _camp;
    public PKS_CZ_CAMP_HONOR_BATTLE_RANK() {}

    /// <summary>
    /// Tag numbers, not property order or names, identify fields on the wire, so 1 and 2 must stay
    /// matched with the peer's schema.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int page {
      get { return _page; }
      set { _page = value; }
    }

    /// <summary>
    /// Field 2 as a varint uses tag byte 0x10, so camp = 1 is sent as 0x10, 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int camp {
      get { return _camp; }
      set { _camp = value; }
    }
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
