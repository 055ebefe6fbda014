/*
 * Defines a protobuf-net message carrying one integer, Level, on tag 1, with storage for
 * undeclared fields.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_GROWTH_FUND")]
  public class PKS_CZ_GET_GROWTH_FUND : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private int _Level;
    public PKS_CZ_GET_GROWTH_FUND() {}

    /// <summary>
    /// IsRequired writes Level even at 0, as a varint: Level = 10 is sent as 0x08, 0x0A.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Level {
      get { return _Level; }
      set { _Level = value; }
    }
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
