/*
 * Defines a protobuf-net message with four integers, type, index, diamond and count, on tags 1 to
 * 4, each written even when zero.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_SHARE_RED_PACKET")]
  public class PKS_CZ_SHARE_RED_PACKET : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private int _type;
    private int _index;
    private int _diamond;
    private int _count;
    public PKS_CZ_SHARE_RED_PACKET() {}

    /// <summary>
    /// A varint field's tag byte is (number &lt;&lt; 3) | 0, so these four fields begin with 0x08,
    /// 0x10, 0x18 and 0x20.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// index = 0 is still written, as 0x10, 0x00, because IsRequired forces default values out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index {
      get { return _index; }
      set { _index = value; }
    }

    /// <summary>
    /// diamond = 1000 encodes as 0x18, 0xE8, 0x07.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int diamond {
      get { return _diamond; }
      set { _diamond = value; }
    }

    /// <summary>
    /// TwosComplement uses no zigzag, so a negative count would take ten bytes after tag 0x20.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count {
      get { return _count; }
      set { _count = value; }
    }
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
