/*
 * Defines a protobuf-net message carrying one string, name, on tag 1, plus storage for unknown
 * fields.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_CHANGE_NAME")]
  public class PKS_CZ_CHANGE_NAME : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private string _name;
    public PKS_CZ_CHANGE_NAME() {}

    /// <summary>
    /// The length prefix counts UTF-8 bytes, not characters, so a name of two three-byte characters
    /// is prefixed with 6.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
