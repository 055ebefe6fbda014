/*
 * Defines a protobuf-net message carrying one integer, VipLevel, on tag 1, and keeps unknown
 * fields for re-sending.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_PRIVILEGE_GIFT_REWARD")]
  public class PKS_CZ_GET_PRIVILEGE_GIFT_REWARD : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private int _VipLevel;
    public PKS_CZ_GET_PRIVILEGE_GIFT_REWARD() {}

    /// <summary>
    /// Written as a plain varint on every send, so VipLevel = 0 still appears as 0x08, 0x00 and a
    /// negative level takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"VipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int VipLevel {
      get { return _VipLevel; }
      set { _VipLevel = value; }
    }
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
