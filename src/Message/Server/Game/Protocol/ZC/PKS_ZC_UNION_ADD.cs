/*
 * Carries the outcome of a union add request as a single required RESULT field under tag 1. An
 * instance that is never assigned a result sends SUCCESS, because the field starts at 0.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::ProtoBuf;
namespace Message.Server.Game.Protocol.ZC {
  
  #region Messages
  [global::System.Serializable, pb::ProtoContract(Name=@"PKS_ZC_UNION_ADD")]
  public partial class PKS_ZC_UNION_ADD : pb::IExtensible {
    private global::Message.Server.Game.Protocol.ZC.PKS_ZC_UNION_ADD.RESULT _result;
    private pb::IExtension extensionObject;
    public PKS_ZC_UNION_ADD() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::Message.Server.Game.Protocol.ZC.PKS_ZC_UNION_ADD.RESULT result {
      get { return _result; }
      set { _result = value; }
    }
    
    /// <summary>
    /// Only two outcomes exist: SUCCESS, 0, and DUPLICATE_NAME, 1. Any new code needs a fresh
    /// number so that older readers do not misread it.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
    public enum RESULT {
      
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)] SUCCESS = 0,
      [global::ProtoBuf.ProtoEnum(Name=@"DUPLICATE_NAME", Value=1)] DUPLICATE_NAME = 1
    }
    
    /// <summary>
    /// Keeps fields with unknown tags so they are written back out unchanged.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  #endregion
  
}

#endregion Designer generated code
