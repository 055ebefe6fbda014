/*
 * Defines a protobuf-net message holding one integer, TitleId, on tag 1, with room for unknown
 * fields.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_EQUIP_TITLE")]
  public class PKS_CZ_EQUIP_TITLE : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private int _TitleId;
    public PKS_CZ_EQUIP_TITLE() {}

    /// <summary>
    /// Always written because of IsRequired, as a varint: TitleId = 200 encodes as 0x08, 0xC8,
    /// 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"TitleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TitleId {
      get { return _TitleId; }
      set { _TitleId = value; }
    }
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
