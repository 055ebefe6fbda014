/*
 * Defines a protobuf-net message that declares no fields, so its serialized body is empty unless
 * unknown fields were kept from an earlier read.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_ACTIVATION_BOSS")]
  public class PKS_CZ_ACTIVATION_BOSS : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    public PKS_CZ_ACTIVATION_BOSS() {}
    /// <summary>
    /// Hands protobuf-net the lazily created store for tags this type does not declare.
    /// </summary>
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
