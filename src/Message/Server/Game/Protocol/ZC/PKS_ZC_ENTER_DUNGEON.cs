/*
 * Defines three reply messages about dungeons. PKS_ZC_ENTER_DUNGEON carries an outcome code plus
 * the entry context, PKS_ZC_CHECK_DUNGEON carries only an outcome code, and
 * PKS_ZC_RESET_DUNGEON_NUMBER carries an outcome together with two counts and a dungeon id. Each
 * class nests its own RESULT enum. These are separate types: values 0 to 7 have the same names in
 * all three, but only the enter reply adds 8 to 17. Tag numbers are scoped to each message, so
 * DungeonId is tag 2 in one class and tag 4 in another without conflict.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace Message.Server.Game.Protocol.ZC {
  
  #region Messages
  [global::System.Serializable, pb::ProtoContract(Name=@"PKS_ZC_ENTER_DUNGEON")]
  public partial class PKS_ZC_ENTER_DUNGEON : pb::IExtensible {
    /// <summary>
    /// A new instance starts with Result at 0, which is SUCCESS. A reply sent without setting
    /// Result therefore reads as a success.
    /// </summary>
    private global::Message.Server.Game.Protocol.ZC.PKS_ZC_ENTER_DUNGEON.RESULT _Result;
    private int _DungeonId;
    private int _Channel;
    private int _DungeonUid;
    /// <summary>
    /// CharacterList is the only member of this class without IsRequired. It is never null, and
    /// when it is empty no tag 5 entries are written.
    /// </summary>
    private readonly scg::List<global::Message.Server.Game.Protocol.ZC.PKS_ZC_CHAR_SIMPLE_INFO> _CharacterList = new scg::List<global::Message.Server.Game.Protocol.ZC.PKS_ZC_CHAR_SIMPLE_INFO>();
    /// <summary>
    /// Type defaults to Dungeon, value 0, until it is set.
    /// </summary>
    private global::Message.Server.Game.Protocol.ZC.PKS_ZC_ENTER_DUNGEON.DungeonType _Type;
    /// <summary>
    /// myself is a nested message written as a length-prefixed field under tag 7. It stays null
    /// until it is assigned.
    /// </summary>
    private global::Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_ENTER _myself;
    private int _memberUid;
    /// <summary>
    /// startTime is stored as plain text. This class does not check or parse its format.
    /// </summary>
    private string _startTime;
    private int _reviveCount;
    /// <summary>
    /// A bool with the Default format goes on the wire as a varint 0 or 1.
    /// </summary>
    private bool _canQuickFinish;
    private pb::IExtension extensionObject;
    public PKS_ZC_ENTER_DUNGEON() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::Message.Server.Game.Protocol.ZC.PKS_ZC_ENTER_DUNGEON.RESULT Result {
      get { return _Result; }
      set { _Result = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"DungeonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DungeonId {
      get { return _DungeonId; }
      set { _DungeonId = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Channel {
      get { return _Channel; }
      set { _Channel = value; }
    }
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"DungeonUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DungeonUid {
      get { return _DungeonUid; }
      set { _DungeonUid = value; }
    }
    
    [global::ProtoBuf.ProtoMember(5, Name=@"CharacterList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<global::Message.Server.Game.Protocol.ZC.PKS_ZC_CHAR_SIMPLE_INFO> CharacterList {
      get { return _CharacterList; }
    }
    
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::Message.Server.Game.Protocol.ZC.PKS_ZC_ENTER_DUNGEON.DungeonType Type {
      get { return _Type; }
      set { _Type = value; }
    }
    
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"myself", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_ENTER myself {
      get { return _myself; }
      set { _myself = value; }
    }
    
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"memberUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int memberUid {
      get { return _memberUid; }
      set { _memberUid = value; }
    }
    
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string startTime {
      get { return _startTime; }
      set { _startTime = value; }
    }
    
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"reviveCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reviveCount {
      get { return _reviveCount; }
      set { _reviveCount = value; }
    }
    
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"canQuickFinish", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool canQuickFinish {
      get { return _canQuickFinish; }
      set { _canQuickFinish = value; }
    }
    
    /// <summary>
    /// The wire carries the ProtoEnum Value numbers, which here match the C# values 0 to 4. A new
    /// member needs an unused number, and renumbering an existing member changes what older peers
    /// decode.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"DungeonType")]
    public enum DungeonType {
      
      [global::ProtoBuf.ProtoEnum(Name=@"Dungeon", Value=0)] Dungeon = 0,
      [global::ProtoBuf.ProtoEnum(Name=@"Wonderland", Value=1)] Wonderland = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"Arena", Value=2)] Arena = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"ForFun", Value=3)] ForFun = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"Runfor", Value=4)] Runfor = 4
    }
    
    /// <summary>
    /// SUCCESS, 0, is the only success code; every other value names a reason. Values 1 to 7 match
    /// the RESULT enums of the other two classes in this file, and 8 to 17 exist only in this enum.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
    public enum RESULT {
      
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)] SUCCESS = 0,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_REST_COUNT_MAX", Value=1)] FAIL_REST_COUNT_MAX = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_NUMBER_MAX", Value=2)] FAIL_NUMBER_MAX = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_STAMINA_MAX", Value=3)] FAIL_STAMINA_MAX = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_NO_DIAMOND", Value=4)] FAIL_NO_DIAMOND = 4,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_NO_STAMINA", Value=5)] FAIL_NO_STAMINA = 5,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_NO_NUMBER", Value=6)] FAIL_NO_NUMBER = 6,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_NO_DUNGEON", Value=7)] FAIL_NO_DUNGEON = 7,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_LEVEL", Value=8)] FAIL_LEVEL = 8,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_IN_TEAM", Value=9)] FAIL_IN_TEAM = 9,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_NO_TEAM", Value=10)] FAIL_NO_TEAM = 10,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_TEAM_MEMBER_OFFLINE", Value=11)] FAIL_TEAM_MEMBER_OFFLINE = 11,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_TEAM_MEMBER_COUNT", Value=12)] FAIL_TEAM_MEMBER_COUNT = 12,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_NOT_TEAM_CAPTAIN", Value=13)] FAIL_NOT_TEAM_CAPTAIN = 13,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_MEMBER_LEVEL", Value=14)] FAIL_MEMBER_LEVEL = 14,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_NOT_SAMP_CAMP", Value=15)] FAIL_NOT_SAMP_CAMP = 15,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_NO_ITEM", Value=16)] FAIL_NO_ITEM = 16,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_NO_EXP_TIME", Value=17)] FAIL_NO_EXP_TIME = 17
    }
    
    /// <summary>
    /// Keeps fields with unknown tags so they survive a read and a rewrite of this message.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
  }
  
  [global::System.Serializable, pb::ProtoContract(Name=@"PKS_ZC_CHECK_DUNGEON")]
  public partial class PKS_ZC_CHECK_DUNGEON : pb::IExtensible {
    /// <summary>
    /// Result starts at SUCCESS, 0, until it is set.
    /// </summary>
    private global::Message.Server.Game.Protocol.ZC.PKS_ZC_CHECK_DUNGEON.RESULT _Result;
    private pb::IExtension extensionObject;
    public PKS_ZC_CHECK_DUNGEON() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::Message.Server.Game.Protocol.ZC.PKS_ZC_CHECK_DUNGEON.RESULT Result {
      get { return _Result; }
      set { _Result = value; }
    }
    
    /// <summary>
    /// Matches the first eight members of PKS_ZC_ENTER_DUNGEON.RESULT by name and number. A cast
    /// from that enum keeps the number, so values 8 to 17 would become unnamed values of this type.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
    public enum RESULT {
      
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)] SUCCESS = 0,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_REST_COUNT_MAX", Value=1)] FAIL_REST_COUNT_MAX = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_NUMBER_MAX", Value=2)] FAIL_NUMBER_MAX = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_STAMINA_MAX", Value=3)] FAIL_STAMINA_MAX = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_NO_DIAMOND", Value=4)] FAIL_NO_DIAMOND = 4,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_NO_STAMINA", Value=5)] FAIL_NO_STAMINA = 5,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_NO_NUMBER", Value=6)] FAIL_NO_NUMBER = 6,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_NO_DUNGEON", Value=7)] FAIL_NO_DUNGEON = 7
    }
    
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  [global::System.Serializable, pb::ProtoContract(Name=@"PKS_ZC_RESET_DUNGEON_NUMBER")]
  public partial class PKS_ZC_RESET_DUNGEON_NUMBER : pb::IExtensible {
    /// <summary>
    /// Result starts at SUCCESS, 0. All four fields are required, so each one is written even when
    /// it is 0.
    /// </summary>
    private global::Message.Server.Game.Protocol.ZC.PKS_ZC_RESET_DUNGEON_NUMBER.RESULT _Result;
    private int _Number;
    private int _ResetNum;
    /// <summary>
    /// DungeonId is tag 4 here but tag 2 in PKS_ZC_ENTER_DUNGEON, because each message numbers its
    /// own fields.
    /// </summary>
    private int _DungeonId;
    private pb::IExtension extensionObject;
    public PKS_ZC_RESET_DUNGEON_NUMBER() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::Message.Server.Game.Protocol.ZC.PKS_ZC_RESET_DUNGEON_NUMBER.RESULT Result {
      get { return _Result; }
      set { _Result = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Number {
      get { return _Number; }
      set { _Number = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ResetNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ResetNum {
      get { return _ResetNum; }
      set { _ResetNum = value; }
    }
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"DungeonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DungeonId {
      get { return _DungeonId; }
      set { _DungeonId = value; }
    }
    
    /// <summary>
    /// Holds the same names and numbers, 0 to 7, as PKS_ZC_CHECK_DUNGEON.RESULT, but it is a
    /// distinct type, so converting between the two needs a cast.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
    public enum RESULT {
      
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)] SUCCESS = 0,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_REST_COUNT_MAX", Value=1)] FAIL_REST_COUNT_MAX = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_NUMBER_MAX", Value=2)] FAIL_NUMBER_MAX = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_STAMINA_MAX", Value=3)] FAIL_STAMINA_MAX = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_NO_DIAMOND", Value=4)] FAIL_NO_DIAMOND = 4,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_NO_STAMINA", Value=5)] FAIL_NO_STAMINA = 5,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_NO_NUMBER", Value=6)] FAIL_NO_NUMBER = 6,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL_NO_DUNGEON", Value=7)] FAIL_NO_DUNGEON = 7
    }
    
    /// <summary>
    /// Stores fields with unknown tags for round-tripping the message.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
    
  #endregion
  
}

#endregion Designer generated code
