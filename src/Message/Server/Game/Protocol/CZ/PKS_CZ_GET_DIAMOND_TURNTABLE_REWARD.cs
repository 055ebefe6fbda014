/*
 * Defines a protobuf-net message with an integer Group on tag 1 and a boolean IsTen on tag 2, both
 * written on every send.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_DIAMOND_TURNTABLE_REWARD")]
  public class PKS_CZ_GET_DIAMOND_TURNTABLE_REWARD : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private int _Group;
    private bool _IsTen;
    public PKS_CZ_GET_DIAMOND_TURNTABLE_REWARD() {}

    /// <summary>
    /// Group is a plain varint, so Group = 3 encodes as 0x08, 0x03.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Group {
      get { return _Group; }
      set { _Group = value; }
    }

    /// <summary>
    /// A bool goes out as a varint, so IsTen true is 0x10, 0x01 and false is 0x10, 0x00, which
    /// IsRequired still writes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"IsTen", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsTen {
      get { return _IsTen; }
      set { _IsTen = value; }
    }
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
