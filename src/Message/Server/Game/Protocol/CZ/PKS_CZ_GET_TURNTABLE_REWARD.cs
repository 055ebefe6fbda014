/*
 * Defines a protobuf-net message holding one integer, Group, on tag 1, plus storage for unknown
 * fields.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_TURNTABLE_REWARD")]
  public class PKS_CZ_GET_TURNTABLE_REWARD : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private int _Group;
    public PKS_CZ_GET_TURNTABLE_REWARD() {}

    /// <summary>
    /// TwosComplement means no zigzag, so a negative Group costs ten bytes while small positives
    /// cost one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Group {
      get { return _Group; }
      set { _Group = value; }
    }
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
