/*
 * Defines a protobuf-net message carrying one integer, VipLevel, on tag 1, and keeps unknown
 * fields for re-sending.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_VIP_REWARD")]
  public class PKS_CZ_GET_VIP_REWARD : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private int _VipLevel;
    public PKS_CZ_GET_VIP_REWARD() {}

    /// <summary>
    /// IsRequired writes the value even at 0; VipLevel = 129 encodes as 0x08, 0x81, 0x01.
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
