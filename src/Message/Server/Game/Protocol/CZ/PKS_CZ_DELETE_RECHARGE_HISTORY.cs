/*
 * Defines a protobuf-net message carrying one string, OrderId, on tag 1, plus storage for unknown
 * fields.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_DELETE_RECHARGE_HISTORY")]
  public class PKS_CZ_DELETE_RECHARGE_HISTORY : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private string _OrderId;
    public PKS_CZ_DELETE_RECHARGE_HISTORY() {}

    /// <summary>
    /// Sent length-delimited after tag byte 0x0A, so a 20-character ASCII OrderId costs 22 bytes
    /// including tag and length.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"OrderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string OrderId {
      get { return _OrderId; }
      set { _OrderId = value; }
    }
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
