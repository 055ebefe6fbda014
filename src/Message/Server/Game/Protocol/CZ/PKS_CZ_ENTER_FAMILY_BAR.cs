/*
 * Defines a protobuf-net message with no declared fields, so its body is empty unless unknown
 * fields were kept from a read.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_ENTER_FAMILY_BAR")]
  public class PKS_CZ_ENTER_FAMILY_BAR : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    public PKS_CZ_ENTER_FAMILY_BAR() {}
    /// <summary>
    /// Gives protobuf-net the extension store, allocated on first request when createIfMissing is
    /// true.
    /// </summary>
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
