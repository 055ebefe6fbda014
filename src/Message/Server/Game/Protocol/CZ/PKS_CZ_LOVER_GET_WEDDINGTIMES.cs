/*
 * Defines a protobuf-net message with no declared fields, so its body is empty unless unknown
 * fields were retained.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_LOVER_GET_WEDDINGTIMES")]
  public class PKS_CZ_LOVER_GET_WEDDINGTIMES : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    public PKS_CZ_LOVER_GET_WEDDINGTIMES() {}
    /// <summary>
    /// Returns the extension store, creating it only on request.
    /// </summary>
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
