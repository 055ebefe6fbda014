/*
 * Defines a protobuf-net message with no declared fields, so a serialized instance is empty unless
 * unknown fields were retained.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_CAMP_HONOR_BATTLE_REWARD")]
  public class PKS_CZ_CAMP_HONOR_BATTLE_REWARD : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    public PKS_CZ_CAMP_HONOR_BATTLE_REWARD() {}
    /// <summary>
    /// Returns the extension store, creating it only when createIfMissing is true.
    /// </summary>
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
