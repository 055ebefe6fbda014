/*
 * Defines a protobuf-net message holding one integer, type, on tag 1, plus storage for unknown
 * fields.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_LOVER_GET_ENGAGEMENT")]
  public class PKS_CZ_LOVER_GET_ENGAGEMENT : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private int _type;
    public PKS_CZ_LOVER_GET_ENGAGEMENT() {}

    /// <summary>
    /// Written as a plain varint on every send, so type = 2 goes out as 0x08, 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
