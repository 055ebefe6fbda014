/*
 * Protobuf-net message contract whose only field is a repeated list of unsigned 64-bit ids at
 * field 1.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_ITEM_SELL")]
  public class PKS_CZ_ITEM_SELL : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_ITEM_SELL() {}
    
    /// <summary>
    /// Owned by the object and never replaced; ids 7 and 9 are written as 0x08 0x07 0x08 0x09, and
    /// an empty list writes no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _Uids = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(1, Name=@"Uids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<ulong> Uids
    {
      get { return _Uids; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
