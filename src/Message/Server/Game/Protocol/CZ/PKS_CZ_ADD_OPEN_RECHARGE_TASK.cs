/*
 * Defines a protobuf-net message with no declared fields; serializing it yields no bytes unless
 * unknown fields were captured.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_ADD_OPEN_RECHARGE_TASK")]
  public class PKS_CZ_ADD_OPEN_RECHARGE_TASK : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    public PKS_CZ_ADD_OPEN_RECHARGE_TASK() {}
    /// <summary>
    /// Implementing IExtensible lets unrecognised tags read into this object be kept and written
    /// back out.
    /// </summary>
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
