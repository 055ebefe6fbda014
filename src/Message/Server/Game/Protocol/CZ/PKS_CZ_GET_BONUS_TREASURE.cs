/*
 * Defines a protobuf-net message that declares no fields, so it serializes to no bytes unless
 * unknown fields were retained.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_BONUS_TREASURE")]
  public class PKS_CZ_GET_BONUS_TREASURE : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    public PKS_CZ_GET_BONUS_TREASURE() {}
    /// <summary>
    /// Returns the extension store, allocating it only when createIfMissing is true.
    /// </summary>
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
