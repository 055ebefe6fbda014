/*
 * Carries the outcome of a union apply request in one required RESULT field under tag 1. The field
 * starts at 0, so an unassigned reply reads as SUCCESS.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::ProtoBuf;
namespace Message.Server.Game.Protocol.ZC {
  
  #region Messages
    
  [global::System.Serializable, pb::ProtoContract(Name=@"PKS_ZC_UNION_APPLY")]
  public partial class PKS_ZC_UNION_APPLY : pb::IExtensible {
    private global::Message.Server.Game.Protocol.ZC.PKS_ZC_UNION_APPLY.RESULT _result;
    private pb::IExtension extensionObject;
    public PKS_ZC_UNION_APPLY() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::Message.Server.Game.Protocol.ZC.PKS_ZC_UNION_APPLY.RESULT result {
      get { return _result; }
      set { _result = value; }
    }
    
    /// <summary>
    /// Value 0 means success, 1 means an application already exists, and 2 means the target union
    /// does not exist. This enum is separate from the RESULT enums of the other union messages even
    /// where names match.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
    public enum RESULT {
      
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)] SUCCESS = 0,
      [global::ProtoBuf.ProtoEnum(Name=@"ALREADY_APPLY", Value=1)] ALREADY_APPLY = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"NO_EXIST_UNION", Value=2)] NO_EXIST_UNION = 2
    }
    
    /// <summary>
    /// Stores fields with unknown tags so the message can be reserialized without losing them.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
    
  #endregion
  
}

#endregion Designer generated code
