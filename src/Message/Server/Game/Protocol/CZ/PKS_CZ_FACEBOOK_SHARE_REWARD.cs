/*
 * Defines a protobuf-net message that declares no fields, so a serialized instance carries only
 * retained unknown fields, if any.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_FACEBOOK_SHARE_REWARD")]
  public class PKS_CZ_FACEBOOK_SHARE_REWARD : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    public PKS_CZ_FACEBOOK_SHARE_REWARD() {}
    /// <summary>
    /// Returns the extension store, creating it only on request.
    /// </summary>
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
