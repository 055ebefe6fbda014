/*
 * Defines a protobuf-net message with no declared fields, so its body is empty unless unknown
 * fields were captured earlier.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_FAMILY_WAR_OBSERVER_REWARD")]
  public class PKS_CZ_GET_FAMILY_WAR_OBSERVER_REWARD : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    public PKS_CZ_GET_FAMILY_WAR_OBSERVER_REWARD() {}
    /// <summary>
    /// Passing the field by ref lets the helper create the extension store once and reuse it
    /// afterwards.
    /// </summary>
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
