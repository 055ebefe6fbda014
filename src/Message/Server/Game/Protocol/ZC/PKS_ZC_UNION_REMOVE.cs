/*
 * Carries the outcome of a union remove request in one required RESULT field under tag 1. The
 * field starts at 0, so an unassigned reply reads as SUCCESS.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::ProtoBuf;
namespace Message.Server.Game.Protocol.ZC {
  
  #region Messages
  
  [global::System.Serializable, pb::ProtoContract(Name=@"PKS_ZC_UNION_REMOVE")]
  public partial class PKS_ZC_UNION_REMOVE : pb::IExtensible {
    private global::Message.Server.Game.Protocol.ZC.PKS_ZC_UNION_REMOVE.RESULT _result;
    private pb::IExtension extensionObject;
    public PKS_ZC_UNION_REMOVE() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::Message.Server.Game.Protocol.ZC.PKS_ZC_UNION_REMOVE.RESULT result {
      get { return _result; }
      set { _result = value; }
    }
    
    /// <summary>
    /// Only two outcomes exist here: SUCCESS, 0, and NO_EXIST_UNION, 1. NO_EXIST_UNION is 1 in this
    /// enum but 2 in PKS_ZC_UNION_APPLY.RESULT, so the two cannot be compared by number.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
    public enum RESULT {
      
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)] SUCCESS = 0,
      [global::ProtoBuf.ProtoEnum(Name=@"NO_EXIST_UNION", Value=1)] NO_EXIST_UNION = 1
    }
    
    /// <summary>
    /// Holds fields with unknown tags so they survive deserializing and reserializing the message.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  #endregion
  
}

#endregion Designer generated code
