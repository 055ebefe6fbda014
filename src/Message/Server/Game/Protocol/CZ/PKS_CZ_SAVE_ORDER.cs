/*
 * Defines a protobuf-net message with a string OrderId on tag 1 and an integer RechargeType on tag
 * 2, both written on every send.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_SAVE_ORDER")]
  public class PKS_CZ_SAVE_ORDER : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private string _OrderId;
    private int _RechargeType;
    public PKS_CZ_SAVE_ORDER() {}

    /// <summary>
    /// Tag 1 is length-delimited, so its tag byte is 0x0A, followed by the UTF-8 byte count and the
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"OrderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string OrderId {
      get { return _OrderId; }
      set { _OrderId = value; }
    }

    /// <summary>
    /// protobuf-net writes fields in tag order, so a four-character OrderId with RechargeType 1
    /// gives 0x0A, 0x04, the four bytes, then 0x10, 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"RechargeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RechargeType {
      get { return _RechargeType; }
      set { _RechargeType = value; }
    }
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
