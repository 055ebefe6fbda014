/*
 * Defines a protobuf-net message with no declared fields, whose serialized body is empty apart
 * from unknown fields kept on read.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_ACTIVITY_TREASURE_TASK")]
  public class PKS_CZ_GET_ACTIVITY_TREASURE_TASK : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    public PKS_CZ_GET_ACTIVITY_TREASURE_TASK() {}
    /// <summary>
    /// Supplies the lazily created store where unrecognised tags are kept for round trips.
    /// </summary>
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
