/*
 * Defines a protobuf-net message holding one integer, EventId, on tag 1, and keeps unknown fields
 * for re-sending.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_TREASURE_KILL_MONSTER")]
  public class PKS_CZ_TREASURE_KILL_MONSTER : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private int _EventId;
    public PKS_CZ_TREASURE_KILL_MONSTER() {}

    /// <summary>
    /// Written as a plain varint even at 0, so EventId = 300 goes out as 0x08, 0xAC, 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EventId {
      get { return _EventId; }
      set { _EventId = value; }
    }
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
