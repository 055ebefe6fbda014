/*
 * Defines a protobuf-net message carrying one integer, ItemId, on tag 1, plus storage for unknown
 * fields.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_TREASURE_RANDOM_EVENT")]
  public class PKS_CZ_TREASURE_RANDOM_EVENT : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private int _ItemId;
    public PKS_CZ_TREASURE_RANDOM_EVENT() {}

    /// <summary>
    /// IsRequired writes ItemId on every send; as a varint, ItemId = 64 is 0x08, 0x40 and 128
    /// becomes 0x08, 0x80, 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemId {
      get { return _ItemId; }
      set { _ItemId = value; }
    }
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
