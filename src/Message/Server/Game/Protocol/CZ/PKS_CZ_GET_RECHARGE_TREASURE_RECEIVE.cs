/*
 * Defines a protobuf-net message that declares no fields, so its body is empty unless unknown
 * fields were kept on read.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_RECHARGE_TREASURE_RECEIVE")]
  public class PKS_CZ_GET_RECHARGE_TREASURE_RECEIVE : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    public PKS_CZ_GET_RECHARGE_TREASURE_RECEIVE() {}
    /// <summary>
    /// Returns the extension store, allocating it only when createIfMissing is true.
    /// </summary>
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
