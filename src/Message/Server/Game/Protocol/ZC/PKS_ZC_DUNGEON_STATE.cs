/*
 * Describes the state of one dungeon in five required fields, tags 1 to 5, and serves as the
 * element type of the DungeonStates list in PKS_ZC_DUNGEONSTATES. Each int uses TwosComplement,
 * which is a plain varint, so a negative value takes ten bytes on the wire.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::ProtoBuf;
namespace Message.Server.Game.Protocol.ZC {
  
  #region Messages
  [global::System.Serializable, pb::ProtoContract(Name=@"PKS_ZC_DUNGEON_STATE")]
  public partial class PKS_ZC_DUNGEON_STATE : pb::IExtensible {
    private int _DungeonUid;
    private int _CurrentNumber;
    private int _StarCount;
    /// <summary>
    /// StarState is the only reference field. It stays null until it is set, while the four int
    /// fields start at 0.
    /// </summary>
    private string _StarState;
    private int _ResetNum;
    private pb::IExtension extensionObject;
    public PKS_ZC_DUNGEON_STATE() {}
    
    /// <summary>
    /// IsRequired makes protobuf-net write the value even when it equals the default 0, so a
    /// receiver always gets this field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"DungeonUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DungeonUid {
      get { return _DungeonUid; }
      set { _DungeonUid = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"CurrentNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CurrentNumber {
      get { return _CurrentNumber; }
      set { _CurrentNumber = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"StarCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int StarCount {
      get { return _StarCount; }
      set { _StarCount = value; }
    }
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"StarState", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string StarState {
      get { return _StarState; }
      set { _StarState = value; }
    }
    
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ResetNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ResetNum {
      get { return _ResetNum; }
      set { _ResetNum = value; }
    }
    
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  #endregion
  
}

#endregion Designer generated code
