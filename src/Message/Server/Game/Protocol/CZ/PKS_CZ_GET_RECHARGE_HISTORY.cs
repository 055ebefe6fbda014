/*
 * Defines a protobuf-net message holding one integer, Page, on tag 1, with room for undeclared
 * fields.
 */
using pt = global::ProtoBuf;

namespace Message.Server.Game.Protocol.CZ {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_RECHARGE_HISTORY")]
  public class PKS_CZ_GET_RECHARGE_HISTORY : pt::IExtensible {
    private pt::IExtension _pbn__ProtoBuf_ExtensionObject;
    private int _Page;
    public PKS_CZ_GET_RECHARGE_HISTORY() {}

    /// <summary>
    /// IsRequired writes Page even when it is 0; as a varint, Page = 2 encodes as 0x08, 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Page {
      get { return _Page; }
      set { _Page = value; }
    }
    pt::IExtension pt::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pt::Extensible.GetExtensionObject(ref _pbn__ProtoBuf_ExtensionObject, createIfMissing); }
  }

  #endregion
}
