/*
 * Protobuf-net message contract with one required unsigned 64-bit item id at field 1, the same
 * layout as the reinforce request's first field.
 */
namespace Message.Server.Game.Protocol.CZ
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_ITEM_CALLREINFORCE")]
  public class PKS_CZ_ITEM_CALLREINFORCE : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_ITEM_CALLREINFORCE() {}
    
    private ulong _item_uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong item_uid
    {
      get { return _item_uid; }
      set { _item_uid = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so protobuf-net reaches it through IExtensible while it
    /// stays off the class's public surface.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
