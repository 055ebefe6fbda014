#pragma warning disable 1591

#region Designer generated code

namespace Message.Server.Game.Protocol.ZC {
  /// <summary>
  /// Carries one character's challenge snapshot as twelve required fields, mixing nested messages
  /// with plain ints. The Name given to ProtoContract and ProtoMember appears only in schema text
  /// protobuf-net can emit. The wire carries just the numeric tags, so renaming a property is
  /// harmless, but changing a tag breaks any peer built on the same schema.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_CHARACTER_CHALLENGE_INFO")]
  [global::System.Serializable]
  public class PKS_ZC_CHARACTER_CHALLENGE_INFO : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A class-typed member with DataFormat.Default is written as a length-delimited nested
    /// message. For tag 1 that means key byte (1&lt;&lt;3)|2 = 0x0A, then the byte length, then the
    /// nested fields.
    /// </summary>
    private PKS_ZC_CHARACTER_INFO _challenge_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"challenge_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PKS_ZC_CHARACTER_INFO challenge_info {
      get { return _challenge_info; }
      set { _challenge_info = value; }
    }

    /// <summary>
    /// Tag 2 nested message, key byte (2&lt;&lt;3)|2 = 0x12. Nothing in this class fills it, so
    /// whoever builds the message must assign it.
    /// </summary>
    private PKS_ZC_CHARACTER_STAT _challenge_stat;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"challenge_stat", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PKS_ZC_CHARACTER_STAT challenge_stat {
      get { return _challenge_stat; }
      set { _challenge_stat = value; }
    }

    private int _defense_skill1;
    /// <summary>
    /// IsRequired = true makes protobuf-net write the field even at its default. A defense_skill1
    /// of 0 still costs two bytes: key (3&lt;&lt;3)|0 = 0x18 and value 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"defense_skill1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defense_skill1 {
      get { return _defense_skill1; }
      set { _defense_skill1 = value; }
    }

    /// <summary>
    /// TwosComplement is the plain varint encoding rather than ZigZag. Small non-negative ints take
    /// one byte, but any negative int, such as -1, takes ten bytes because it is sign-extended to
    /// 64 bits.
    /// </summary>
    private int _defense_skill2;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"defense_skill2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defense_skill2 {
      get { return _defense_skill2; }
      set { _defense_skill2 = value; }
    }

    private int _defense_skill3;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"defense_skill3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defense_skill3 {
      get { return _defense_skill3; }
      set { _defense_skill3 = value; }
    }

    /// <summary>
    /// The three level fields at tags 6 to 8 sit apart from the three defense_skill fields at tags
    /// 3 to 5. Any pairing between the two triples is left to the code that reads them.
    /// </summary>
    private int _skill1_level;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"skill1_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skill1_level {
      get { return _skill1_level; }
      set { _skill1_level = value; }
    }

    private int _skill2_level;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"skill2_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skill2_level {
      get { return _skill2_level; }
      set { _skill2_level = value; }
    }

    private int _skill3_level;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"skill3_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skill3_level {
      get { return _skill3_level; }
      set { _skill3_level = value; }
    }

    /// <summary>
    /// Power and rank are ints with no range check here. Values outside whatever range the game
    /// uses pass through unchanged.
    /// </summary>
    private int _power;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int power {
      get { return _power; }
      set { _power = value; }
    }

    private int _rank;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank {
      get { return _rank; }
      set { _rank = value; }
    }

    /// <summary>
    /// Tag 11 nested message, key byte (11&lt;&lt;3)|2 = 0x5A.
    /// </summary>
    private PKS_ZC_NATURELIST _nature;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"nature", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PKS_ZC_NATURELIST nature {
      get { return _nature; }
      set { _nature = value; }
    }

    /// <summary>
    /// Tag 12 nested message, key byte (12&lt;&lt;3)|2 = 0x62. Tags up to 15 keep their key in a
    /// single byte.
    /// </summary>
    private PKS_ZC_Currencies _currencies;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"currencies", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PKS_ZC_Currencies currencies {
      get { return _currencies; }
      set { _currencies = value; }
    }
    /// <summary>
    /// While reading, protobuf-net stores fields whose tags this class does not declare here, and
    /// writes them back when the object is serialized again. A message decoded from a newer schema
    /// can therefore be passed on without losing data.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The explicit interface method hands the field by ref to Extensible.GetExtensionObject. That
    /// call creates the store on first use when createIfMissing is true, and otherwise returns the
    /// existing store or null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Holds ten required arena counters for one character, keyed by pc_uid. Every field is an int
  /// except LastTime.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_CHARACTER_JJC")]
  [global::System.Serializable]
  public class PKS_ZC_CHARACTER_JJC : global::ProtoBuf.IExtensible {
    /// <summary>
    /// pc_uid at tag 1 uses key byte 0x08; a uid of 300 encodes as the two varint bytes 0xAC 0x02.
    /// </summary>
    private int _pc_uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pc_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pc_uid {
      get { return _pc_uid; }
      set { _pc_uid = value; }
    }

    private int _rank;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank {
      get { return _rank; }
      set { _rank = value; }
    }

    private int _power;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int power {
      get { return _power; }
      set { _power = value; }
    }

    /// <summary>
    /// The attempt counter, the cooldown at tag 5 and the purchase count at tag 6 are independent
    /// ints. No relation among them, such as a cap, is enforced in this class.
    /// </summary>
    private int _challenged_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"challenged_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int challenged_time {
      get { return _challenged_time; }
      set { _challenged_time = value; }
    }

    /// <summary>
    /// challenge_CD is an int of unstated unit. A negative value would still serialize, taking ten
    /// bytes.
    /// </summary>
    private int _challenge_CD;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"challenge_CD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int challenge_CD {
      get { return _challenge_CD; }
      set { _challenge_CD = value; }
    }

    private int _bought_time;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"bought_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bought_time {
      get { return _bought_time; }
      set { _bought_time = value; }
    }

    /// <summary>
    /// highest_rank and yesterday_rank are stored separately from rank. Nothing here keeps
    /// highest_rank consistent with rank.
    /// </summary>
    private int _highest_rank;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"highest_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int highest_rank {
      get { return _highest_rank; }
      set { _highest_rank = value; }
    }

    private int _yesterday_rank;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"yesterday_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int yesterday_rank {
      get { return _yesterday_rank; }
      set { _yesterday_rank = value; }
    }

    /// <summary>
    /// hasNewInfo is an int rather than a bool, so any integer passes through. A reader comparing
    /// it to 1 and one testing for non-zero can disagree on values like 2.
    /// </summary>
    private int _hasNewInfo;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"hasNewInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hasNewInfo {
      get { return _hasNewInfo; }
      set { _hasNewInfo = value; }
    }

    /// <summary>
    /// LastTime travels as length-delimited UTF-8 text under key byte (10&lt;&lt;3)|2 = 0x52. Its
    /// format is not checked or parsed here.
    /// </summary>
    private string _LastTime;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"LastTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string LastTime {
      get { return _LastTime; }
      set { _LastTime = value; }
    }
    /// <summary>
    /// Same extension store as in the other classes, with the same lazy creation through
    /// GetExtensionObject.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Holds exactly three fixed, required slots rather than a repeated field, so the message shape
  /// always has three entries at tags 1 to 3. A change to PKS_ZC_CHARACTER_CHALLENGE_INFO changes
  /// every slot here as well.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_JJC_TOP3")]
  [global::System.Serializable]
  public class PKS_ZC_JJC_TOP3 : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Each slot nests a complete challenge info, including its own nested messages. One TOP3
    /// message therefore repeats the full twelve-field structure three times.
    /// </summary>
    private PKS_ZC_CHARACTER_CHALLENGE_INFO _top_pc1;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"top_pc1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PKS_ZC_CHARACTER_CHALLENGE_INFO top_pc1 {
      get { return _top_pc1; }
      set { _top_pc1 = value; }
    }

    private PKS_ZC_CHARACTER_CHALLENGE_INFO _top_pc2;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"top_pc2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PKS_ZC_CHARACTER_CHALLENGE_INFO top_pc2 {
      get { return _top_pc2; }
      set { _top_pc2 = value; }
    }

    private PKS_ZC_CHARACTER_CHALLENGE_INFO _top_pc3;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"top_pc3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PKS_ZC_CHARACTER_CHALLENGE_INFO top_pc3 {
      get { return _top_pc3; }
      set { _top_pc3 = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Has the same shape as PKS_ZC_JJC_TOP3, with three required challenge-info slots at tags 1 to
  /// 3, but it is a separate contract. The two cannot be decoded as each other by type, even though
  /// their bytes would look alike.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_JJC_CHALLENGER")]
  [global::System.Serializable]
  public class PKS_ZC_JJC_CHALLENGER : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Each challenger slot is written as a length-delimited nested message in tag order 1, 2, 3.
    /// </summary>
    private PKS_ZC_CHARACTER_CHALLENGE_INFO _challenge_pc1;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"challenge_pc1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PKS_ZC_CHARACTER_CHALLENGE_INFO challenge_pc1 {
      get { return _challenge_pc1; }
      set { _challenge_pc1 = value; }
    }

    private PKS_ZC_CHARACTER_CHALLENGE_INFO _challenge_pc2;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"challenge_pc2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PKS_ZC_CHARACTER_CHALLENGE_INFO challenge_pc2 {
      get { return _challenge_pc2; }
      set { _challenge_pc2 = value; }
    }

    private PKS_ZC_CHARACTER_CHALLENGE_INFO _challenge_pc3;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"challenge_pc3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PKS_ZC_CHARACTER_CHALLENGE_INFO challenge_pc3 {
      get { return _challenge_pc3; }
      set { _challenge_pc3 = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Reports the outcome of one challenge: a RESULT code, then uid and rank for each of the two
  /// sides, plus an int win_or_lose.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_JJC_CHALLENGE_PC")]
  [global::System.Serializable]
  public class PKS_ZC_JJC_CHALLENGE_PC : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The nested enum scopes its names to this class, so the RESULT here differs from the RESULT
    /// types below. protobuf-net writes the enum's numeric value as a varint.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
    public enum RESULT {
      
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
      SUCCESS = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"WRONG_INDEX", Value=1)]
      WRONG_INDEX = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"WRONG_UID", Value=2)]
      WRONG_UID = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"STILL_CD", Value=3)]
      STILL_CD = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RESET_CHALLENGER", Value=4)]
      RESET_CHALLENGER = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CHALLENGED_TIME", Value=5)]
      CHALLENGED_TIME = 5
    }
  
    /// <summary>
    /// A freshly constructed object holds SUCCESS, because an enum field defaults to 0. Since the
    /// field is required, SUCCESS is written as 0x08 0x00 unless the sender sets another code.
    /// </summary>
    private PKS_ZC_JJC_CHALLENGE_PC.RESULT _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PKS_ZC_JJC_CHALLENGE_PC.RESULT result {
      get { return _result; }
      set { _result = value; }
    }

    private int _pc_uid;
    /// <summary>
    /// The tags in this class are 1, 4, 8, 9, 10 and 14, which are not contiguous. protobuf-net
    /// matches fields only by tag, so reusing the free numbers for new fields must not collide with
    /// peers that use them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"pc_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pc_uid {
      get { return _pc_uid; }
      set { _pc_uid = value; }
    }

    /// <summary>
    /// pc_rank at tag 8 uses key byte (8&lt;&lt;3)|0 = 0x40.
    /// </summary>
    private int _pc_rank;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"pc_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pc_rank {
      get { return _pc_rank; }
      set { _pc_rank = value; }
    }

    /// <summary>
    /// win_or_lose is a plain int, so its meaning rests on the sender and receiver. Any int value
    /// passes through unchanged.
    /// </summary>
    private int _win_or_lose;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"win_or_lose", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int win_or_lose {
      get { return _win_or_lose; }
      set { _win_or_lose = value; }
    }

    private int _vs_uid;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"vs_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vs_uid {
      get { return _vs_uid; }
      set { _vs_uid = value; }
    }

    private int _vs_rank;
    /// <summary>
    /// Tag 14 gives key byte (14&lt;&lt;3)|0 = 112 = 0x70, which still fits in one byte. A tag of
    /// 16 or more would need a two-byte key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"vs_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vs_rank {
      get { return _vs_rank; }
      set { _vs_rank = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Contains only the RESULT code, at tag 1. Its enum has three values, 0 to 2, with SUCCESS as
  /// the default.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_JJC_CHALLENGE_NOW")]
  [global::System.Serializable]
  public class PKS_ZC_JJC_CHALLENGE_NOW : global::ProtoBuf.IExtensible {
    [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
    public enum RESULT {
      
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
      SUCCESS = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_DIAMOND", Value=1)]
      NOT_ENOUGH_DIAMOND = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"WRONG_COST_DIAMOND", Value=2)]
      WRONG_COST_DIAMOND = 2
    }
  
    private PKS_ZC_JJC_CHALLENGE_NOW.RESULT _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PKS_ZC_JJC_CHALLENGE_NOW.RESULT result {
      get { return _result; }
      set { _result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// The RESULT here repeats the first three values of PKS_ZC_JJC_CHALLENGE_NOW.RESULT and adds
  /// IS_BUY_LIMIT = 3. They are distinct types, so moving a code between them needs a cast, and 3
  /// has no name in the other enum.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_JJC_BUY_CHALLENGE")]
  [global::System.Serializable]
  public class PKS_ZC_JJC_BUY_CHALLENGE : global::ProtoBuf.IExtensible {
    [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
    public enum RESULT {
      
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
      SUCCESS = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_DIAMOND", Value=1)]
      NOT_ENOUGH_DIAMOND = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"WRONG_COST_DIAMOND", Value=2)]
      WRONG_COST_DIAMOND = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"IS_BUY_LIMIT", Value=3)]
      IS_BUY_LIMIT = 3
    }
  
    /// <summary>
    /// Required, so a buy reply always carries the code. A new instance reports SUCCESS (0) until
    /// it is set.
    /// </summary>
    private PKS_ZC_JJC_BUY_CHALLENGE.RESULT _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PKS_ZC_JJC_BUY_CHALLENGE.RESULT result {
      get { return _result; }
      set { _result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Describes one row of the rank list: uid, name, level, a string Job and an int Root, all
  /// required. It serves as the element type of PKS_ZC_JJC_SHOW_RANK.rank_info_list.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_JJC_PC_RANK_INFO")]
  [global::System.Serializable]
  public class PKS_ZC_JJC_PC_RANK_INFO : global::ProtoBuf.IExtensible {
    private int _pc_uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pc_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pc_uid {
      get { return _pc_uid; }
      set { _pc_uid = value; }
    }

    /// <summary>
    /// name is length-delimited UTF-8 under key 0x12. No length limit is applied here.
    /// </summary>
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }

    private int _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level {
      get { return _level; }
      set { _level = value; }
    }

    /// <summary>
    /// Job is text even though the other identifying fields are ints, so it is compared as a string
    /// and not as a number.
    /// </summary>
    private string _Job;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Job", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Job {
      get { return _Job; }
      set { _Job = value; }
    }

    private int _Root;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Root", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Root {
      get { return _Root; }
      set { _Root = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Wraps a variable-length list of rank rows at tag 1. This is unlike the three fixed slots of
  /// TOP3 and CHALLENGER.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_JJC_SHOW_RANK")]
  [global::System.Serializable]
  public class PKS_ZC_JJC_SHOW_RANK : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The list is readonly and has no setter, so protobuf-net appends decoded rows into this
    /// existing instance. Rows keep their wire order, and an empty list writes nothing at all.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PKS_ZC_JJC_PC_RANK_INFO> _rank_info_list = new global::System.Collections.Generic.List<PKS_ZC_JJC_PC_RANK_INFO>();
    /// <summary>
    /// Without IsRequired, this repeated field may be absent. Each row is written as its own tag-1
    /// length-delimited entry, because message elements cannot be packed.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"rank_info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PKS_ZC_JJC_PC_RANK_INFO> rank_info_list {
      get { return _rank_info_list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// Pairs an activity kind with a list of reward entries. It follows the same contract pattern
    /// as the classes around it, despite the different indentation.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PKS_ZC_GET_ACTIVITY_REWARD")]
    [global::System.Serializable]
    public class PKS_ZC_GET_ACTIVITY_REWARD : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// ActivityType values run from 0 to 5. protobuf-net writes the numeric value, so
        /// reordering or renumbering members changes what peers decode.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"ActivityType")]
        public enum ActivityType
        {
            [global::ProtoBuf.ProtoEnum(Name = @"Box", Value = 0)]
            Box = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"Physical", Value = 1)]
            Physical = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"WipeOut", Value = 2)]
            WipeOut = 2,

            [global::ProtoBuf.ProtoEnum(Name = @"DiamondMonth", Value = 3)]
            DiamondMonth = 3,
            [global::ProtoBuf.ProtoEnum(Name = @"DiamondWeek", Value = 4)]
            DiamondWeek = 4,
            [global::ProtoBuf.ProtoEnum(Name = @"DiamondForever", Value = 5)]
            DiamondForever = 5,
        }
  
        /// <summary>
        /// A required enum at tag 1. A new instance holds Box (0), which is written out unless Type
        /// is set.
        /// </summary>
        private PKS_ZC_GET_ACTIVITY_REWARD.ActivityType _Type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_ZC_GET_ACTIVITY_REWARD.ActivityType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
    
        /// <summary>
        /// The reward list works like rank_info_list: it is get-only and filled by appending during
        /// a read. It is omitted from the bytes when empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PKS_ZC_REWARD_ITEM> _Rewards = new global::System.Collections.Generic.List<PKS_ZC_REWARD_ITEM>();
        [global::ProtoBuf.ProtoMember(2, Name=@"Rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PKS_ZC_REWARD_ITEM> Rewards
        {
            get { return _Rewards; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Bundles an int uid with a repeated list of Record entries. The Record type is declared
    /// inside this class.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_JJC_SHOW_VS_RECORD")]
  [global::System.Serializable]
  public class PKS_ZC_JJC_SHOW_VS_RECORD : global::ProtoBuf.IExtensible {
    private int _uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int uid {
      get { return _uid; }
      set { _uid = value; }
    }

    /// <summary>
    /// recordList is appended to while reading and never replaced. A second read into the same
    /// object therefore adds to the old entries rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PKS_ZC_JJC_SHOW_VS_RECORD.Record> _recordList = new global::System.Collections.Generic.List<PKS_ZC_JJC_SHOW_VS_RECORD.Record>();
    [global::ProtoBuf.ProtoMember(2, Name=@"recordList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PKS_ZC_JJC_SHOW_VS_RECORD.Record> recordList {
      get { return _recordList; }
    }
  
    /// <summary>
    /// The nested Record has its own tag space, 1 to 8, which is independent of the outer class's
    /// tags 1 and 2. The outer uid at tag 1 and Record.uid at tag 8 never collide.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Record")]
    [global::System.Serializable]
    public class Record : global::ProtoBuf.IExtensible {
      private int _index;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int index {
        get { return _index; }
        set { _index = value; }
      }

      /// <summary>
      /// level at tag 2 is a varint with key byte 0x10.
      /// </summary>
      private int _level;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int level {
        get { return _level; }
        set { _level = value; }
      }

      private string _name;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string name {
        get { return _name; }
        set { _name = value; }
      }

      /// <summary>
      /// time is free text, like LastTime above, and is not parsed or validated here.
      /// </summary>
      private string _time;
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string time {
        get { return _time; }
        set { _time = value; }
      }

      /// <summary>
      /// rankChange is a signed int in TwosComplement. A change of +3 takes one byte, but -3 takes
      /// ten.
      /// </summary>
      private int _rankChange;
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"rankChange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rankChange {
        get { return _rankChange; }
        set { _rankChange = value; }
      }

      /// <summary>
      /// root and jobId mirror Root and Job in PKS_ZC_JJC_PC_RANK_INFO, with the same int and
      /// string types but different casing. Only tags matter on the wire, so the casing does not.
      /// </summary>
      private int _root;
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"root", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int root {
        get { return _root; }
        set { _root = value; }
      }

      private string _jobId;
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"jobId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string jobId {
        get { return _jobId; }
        set { _jobId = value; }
      }

      private int _uid;
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int uid {
        get { return _uid; }
        set { _uid = value; }
      }
      /// <summary>
      /// Record keeps its own extension store, separate from the outer class's store below. Unknown
      /// fields inside a record stay with that record.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// The outer message's extension store holds unknown fields found at the top level of
    /// PKS_ZC_JJC_SHOW_VS_RECORD.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Replies with a RESULT code and an int Rank, both required. Rank is written even when the
  /// result is not SUCCESS.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_JJC_ENABLE")]
  [global::System.Serializable]
  public class PKS_ZC_JJC_ENABLE : global::ProtoBuf.IExtensible {
    [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
    public enum RESULT {
      
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
      SUCCESS = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ALREADY_EXIST", Value=1)]
      ALREADY_EXIST = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NO_AUTH", Value=2)]
      NO_AUTH = 2
    }
  
    /// <summary>
    /// A new instance starts at SUCCESS (0). Codes 1 and 2 exist only if the sender sets them.
    /// </summary>
    private PKS_ZC_JJC_ENABLE.RESULT _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PKS_ZC_JJC_ENABLE.RESULT result {
      get { return _result; }
      set { _result = value; }
    }

    private int _Rank;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Rank {
      get { return _Rank; }
      set { _Rank = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Replies with a two-value RESULT and two required ints, challenge_time and rank.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_BATTLE_ENTER")]
  [global::System.Serializable]
  public class PKS_ZC_BATTLE_ENTER : global::ProtoBuf.IExtensible {
    [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
    public enum RESULT {
      
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
      SUCCESS = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NO_JJC", Value=1)]
      NO_JJC = 1
    }
  
    /// <summary>
    /// Because this is required and defaults to SUCCESS, a sender that forgets to set the code
    /// reports success.
    /// </summary>
    private PKS_ZC_BATTLE_ENTER.RESULT _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PKS_ZC_BATTLE_ENTER.RESULT result {
      get { return _result; }
      set { _result = value; }
    }

    /// <summary>
    /// challenge_time is written under key 0x10 whatever the result. A reader should check result
    /// before trusting it.
    /// </summary>
    private int _challenge_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"challenge_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int challenge_time {
      get { return _challenge_time; }
      set { _challenge_time = value; }
    }

    private int _rank;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank {
      get { return _rank; }
      set { _rank = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
}

#endregion

#pragma warning restore 1591
