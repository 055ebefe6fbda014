/*
 * Defines a protobuf-net message carrying one string, CodeString, on tag 1, with room for unknown
 * fields.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_ACTIVATION_CODE")]
  public class PKS_CZ_ACTIVATION_CODE : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private string _CodeString;
    public PKS_CZ_ACTIVATION_CODE() {}

    /// <summary>
    /// Written length-delimited as UTF-8 after tag byte 0x0A, so a three-character ASCII code costs
    /// five bytes: 0x0A, 0x03, then the three characters.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"CodeString", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string CodeString {
      get { return _CodeString; }
      set { _CodeString = value; }
    }
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
