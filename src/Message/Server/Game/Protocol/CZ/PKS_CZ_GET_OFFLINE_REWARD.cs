/*
 * Defines a protobuf-net message holding one boolean, free, sent under tag 2.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_OFFLINE_REWARD")]
  public class PKS_CZ_GET_OFFLINE_REWARD : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private bool _free;
    public PKS_CZ_GET_OFFLINE_REWARD() {}

    /// <summary>
    /// The tag is 2 even though this is the only field, so peers must read it under 2; true encodes
    /// as 0x10, 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"free", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool free {
      get { return _free; }
      set { _free = value; }
    }
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
