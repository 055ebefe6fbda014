/*
 * Defines a protobuf-net message holding one integer, RechargeType, on tag 1, and keeps unknown
 * fields it reads.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_SANTO_FUND")]
  public class PKS_CZ_GET_SANTO_FUND : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private int _RechargeType;
    public PKS_CZ_GET_SANTO_FUND() {}

    /// <summary>
    /// Always written because of IsRequired; only the tag number 1, not the name, ties this value
    /// to the peer's field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RechargeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RechargeType {
      get { return _RechargeType; }
      set { _RechargeType = value; }
    }
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
