/*
 * Defines a protobuf-net message with no declared fields, so a serialized instance carries only
 * retained unknown fields, if any.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_BIND_LANRETIX_WECHAT")]
  public class PKS_CZ_BIND_LANRETIX_WECHAT : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    public PKS_CZ_BIND_LANRETIX_WECHAT() {}
    /// <summary>
    /// With createIfMissing false the helper returns the stored extension, or null, instead of
    /// allocating one.
    /// </summary>
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
