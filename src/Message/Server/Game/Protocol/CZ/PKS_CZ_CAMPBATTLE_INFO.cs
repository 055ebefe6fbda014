/*
 * Defines a protobuf-net message that declares no fields, so its body is empty apart from any
 * unknown fields kept on read.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_CAMPBATTLE_INFO")]
  public class PKS_CZ_CAMPBATTLE_INFO : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    public PKS_CZ_CAMPBATTLE_INFO() {}
    /// <summary>
    /// Passing the field by ref lets the helper allocate the extension store once, on first need,
    /// and reuse it afterwards.
    /// </summary>
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
