/*
 * Defines a protobuf-net message carrying one string, weddingTime, on tag 1, with room for
 * undeclared fields.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_LOVER_CHOOSE_WEDDINGTIME")]
  public class PKS_CZ_LOVER_CHOOSE_WEDDINGTIME : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private string _weddingTime;
    public PKS_CZ_LOVER_CHOOSE_WEDDINGTIME() {}

    /// <summary>
    /// Sent as a length-prefixed UTF-8 string after tag byte 0x0A; nothing here parses it as a
    /// date, so the text passes through unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"weddingTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string weddingTime {
      get { return _weddingTime; }
      set { _weddingTime = value; }
    }
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
