/*
 * Carries the outcome of a union invite in one required RESULT field under tag 1. Because the
 * field starts at 0, an instance that is never assigned a result reports SUCCESS.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::ProtoBuf;
namespace Message.Server.Game.Protocol.ZC {
  
  #region Messages
  [global::System.Serializable, pb::ProtoContract(Name=@"PKS_ZC_UNION_INVITE")]
  public partial class PKS_ZC_UNION_INVITE : pb::IExtensible {
    private global::Message.Server.Game.Protocol.ZC.PKS_ZC_UNION_INVITE.RESULT _result;
    private pb::IExtension extensionObject;
    public PKS_ZC_UNION_INVITE() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::Message.Server.Game.Protocol.ZC.PKS_ZC_UNION_INVITE.RESULT result {
      get { return _result; }
      set { _result = value; }
    }
    
    /// <summary>
    /// Value 0 is success, 1 means an invitation is already pending, and 2 means the invited
    /// character does not exist. These numbers are what travel on the wire, so they must stay
    /// stable.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
    public enum RESULT {
      
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)] SUCCESS = 0,
      [global::ProtoBuf.ProtoEnum(Name=@"ALREADY_INVITE", Value=1)] ALREADY_INVITE = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"NO_EXIST_INVITE_PC", Value=2)] NO_EXIST_INVITE_PC = 2
    }
    
    /// <summary>
    /// Lazily creates the store for fields with unknown tags when createIfMissing is true.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  #endregion
  
}

#endregion Designer generated code
