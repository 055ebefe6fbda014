/*
 * Defines a protobuf-net message holding one integer, Diamond, sent as field 1, and keeps any
 * unknown fields it reads so they can be written out again.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_ACCUMULATE_DIAMOND_REWARD")]
  public class PKS_CZ_ACCUMULATE_DIAMOND_REWARD : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private int _Diamond;
    public PKS_CZ_ACCUMULATE_DIAMOND_REWARD() {}

    /// <summary>
    /// Written as a plain varint, so Diamond = 300 goes out as 0x08, 0xAC, 0x02, and any negative
    /// value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Diamond {
      get { return _Diamond; }
      set { _Diamond = value; }
    }
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
