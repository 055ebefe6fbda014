/*
 * Defines a protobuf-net message carrying one integer, Group, on tag 1, with storage for
 * undeclared fields.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_TURNTABLE_HISTORY")]
  public class PKS_CZ_GET_TURNTABLE_HISTORY : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private int _Group;
    public PKS_CZ_GET_TURNTABLE_HISTORY() {}

    /// <summary>
    /// Written as a plain varint even at 0, so Group = 1 goes out as 0x08, 0x01.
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
