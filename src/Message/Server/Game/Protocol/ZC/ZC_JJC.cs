/*
 * Declares protobuf-net message contracts that are plain data holders with no logic of their own.
 * Each property sits over a private field and carries a ProtoMember tag, so the tag number, not
 * the property name or the order of declaration, decides where a value goes on the wire. Two
 * messages are built from others in this file: PKS_ZC_ACQUISITION_TASK carries one
 * PKS_ZC_ACQUISITION_TASK_REWARD, and PKS_ZC_REINFORCE_STATES carries a list of PKS_ZC_REINFORCE.
 * Every class keeps a private extension object, so fields with tags it does not declare are held
 * on read and written back on the next write. No state is shared between instances, and properties
 * can be set in any order before serializing.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
namespace Message.Server.Game.Protocol.ZC
{
  /// <summary>
  /// Message carrying a RESULT code plus two integers, Time and Rank. The three required tags are
  /// always written, even when a value is zero, so a default instance still serializes to three
  /// key/value pairs.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_CHECK_ENTER")]
  public class PKS_ZC_CHECK_ENTER : global::ProtoBuf.IExtensible
  {
    public PKS_ZC_CHECK_ENTER() {}

    /// <summary>
    /// Kept as the nested enum, but stored on the wire as a plain varint of the enum's declared
    /// Value (SUCCESS is 0, NO_JJC is 1).
    /// </summary>
    private PKS_ZC_CHECK_ENTER.RESULT _Result;
    /// <summary>
    /// TwosComplement means a plain varint with no zigzag step. A negative value would therefore
    /// take ten bytes instead of one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PKS_ZC_CHECK_ENTER.RESULT Result
    {
      get { return _Result; }
      set { _Result = value; }
    }
    private int _Time;
    /// <summary>
    /// Tag 2 with varint wire type gives key byte 0x10. For example, Time = 30 encodes as 10 1E.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Time
    {
      get { return _Time; }
      set { _Time = value; }
    }
    private int _Rank;
    /// <summary>
    /// Tag 3 gives key byte 0x18 ((3 &lt;&lt; 3) | 0). Rank = 5 encodes as 18 05, and Rank = 0
    /// still encodes as 18 00 because IsRequired forces the write.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Rank
    {
      get { return _Rank; }
      set { _Rank = value; }
    }
    /// <summary>
    /// Lazily created store for fields whose tags this class does not declare. It stays null until
    /// protobuf-net asks for it with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible member, so it is reachable only through the interface. With
    /// createIfMissing false and nothing stored, the helper hands back null rather than creating a
    /// store.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      
    /// <summary>
    /// Nested enum scoped to this message; the RESULT in PKS_ZC_JJC_CHALLENGE_RESULT is a separate
    /// type with different members. The Value in each ProtoEnum is the number actually written, so
    /// renaming a member is safe but changing a Value breaks peers that read the old number.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
    public enum RESULT
    {
      
            [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
      SUCCESS = 0,
            /// <summary>
            /// The only non-zero code here; a reader comparing against SUCCESS treats anything else
            /// as this case.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"NO_JJC", Value=1)]
      NO_JJC = 1
    }
  
  }

  /// <summary>
  /// Message with one repeated integer field and nothing else; an empty list writes no bytes at all
  /// for tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_JJC_SKILL")]
  public class PKS_ZC_JJC_SKILL : global::ProtoBuf.IExtensible
  {
    public PKS_ZC_JJC_SKILL() {}
    
    /// <summary>
    /// Read-only backing list created with the instance. protobuf-net fills it by adding elements
    /// rather than assigning a new list, which is why the property needs no setter. To replace the
    /// contents, clear the list and add to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _Skills = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// No IsPacked flag, so each element is written with its own key. For example, Skills [7, 9]
    /// encodes as 08 07 08 09, and a reader appends every tag-1 value in the order it arrives.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"Skills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> Skills
    {
      get { return _Skills; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single required integer message; the field is written even at zero, so the encoded form is
  /// never empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_JJC_NEW")]
  public class PKS_ZC_JJC_NEW : global::ProtoBuf.IExtensible
  {
    public PKS_ZC_JJC_NEW() {}
    
    private int _New;
    /// <summary>
    /// Varint under tag 1, so New = 1 encodes as 08 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"New", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int New
    {
      get { return _New; }
      set { _New = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single required integer message with the same layout as PKS_ZC_JJC_NEW; only the contract name
  /// tells them apart, since the wire bytes for equal values are identical.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_POWER")]
  public class PKS_ZC_POWER : global::ProtoBuf.IExtensible
  {
    public PKS_ZC_POWER() {}
    
    private int _Power;
    /// <summary>
    /// Large values grow the varint: 300 needs two payload bytes (AC 02), and any negative value
    /// needs ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Power
    {
      get { return _Power; }
      set { _Power = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Message of four required strings under tags 1 to 4. Each string is written as a
  /// length-delimited UTF-8 field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_JJC_VIDEO")]
  public class PKS_ZC_JJC_VIDEO : global::ProtoBuf.IExtensible
  {
    public PKS_ZC_JJC_VIDEO() {}
    
    private string _info1;
    /// <summary>
    /// Wire type 2 under tag 1 gives key 0x0A, followed by a varint byte length and the UTF-8
    /// bytes. A three-byte string therefore costs five bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"info1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string info1
    {
      get { return _info1; }
      set { _info1 = value; }
    }
    private string _info2;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"info2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string info2
    {
      get { return _info2; }
      set { _info2 = value; }
    }
    /// <summary>
    /// Tag 3 gives key 0x1A; strings are written by tag number, so the order of the four properties
    /// in the class does not affect the output.
    /// </summary>
    private string _script1;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"script1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string script1
    {
      get { return _script1; }
      set { _script1 = value; }
    }
    private string _script2;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"script2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string script2
    {
      get { return _script2; }
      set { _script2 = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Message with a RESULT code, two required integers and two parallel-looking repeated integer
  /// lists. Nothing in the class ties the lengths of Ids and Nums together, so any pairing between
  /// them has to be kept by whoever fills them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_JJC_CHALLENGE_RESULT")]
  public class PKS_ZC_JJC_CHALLENGE_RESULT : global::ProtoBuf.IExtensible
  {
    public PKS_ZC_JJC_CHALLENGE_RESULT() {}
    
    /// <summary>
    /// Nested RESULT enum, written as its numeric Value: 0 for SUCCESS through 8 for ERROR.
    /// </summary>
    private PKS_ZC_JJC_CHALLENGE_RESULT.RESULT _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PKS_ZC_JJC_CHALLENGE_RESULT.RESULT result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Declared as int rather than bool, so it is a varint that can hold any 32-bit value, not only
    /// 0 and 1.
    /// </summary>
    private int _isWin;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isWin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isWin
    {
      get { return _isWin; }
      set { _isWin = value; }
    }
    /// <summary>
    /// Required, so challengeType = 0 is still written as 18 00.
    /// </summary>
    private int _challengeType;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"challengeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int challengeType
    {
      get { return _challengeType; }
      set { _challengeType = value; }
    }
    /// <summary>
    /// Repeated, unpacked integers under tag 4; each element gets key 0x20. The list starts empty
    /// and is never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _Ids = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(4, Name=@"Ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> Ids
    {
      get { return _Ids; }
    }
  
    /// <summary>
    /// Tag 5 list, filled independently of Ids. On read, each list grows only by the elements
    /// carrying its own tag.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _Nums = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(5, Name=@"Nums", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> Nums
    {
      get { return _Nums; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      
    /// <summary>
    /// Nine result codes, 0 through 8. The same numbers must be used by every peer that reads this
    /// message.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
    public enum RESULT
    {
      
            /// <summary>
            /// Zero is the enum default, so a newly constructed message reports SUCCESS until
            /// result is set.
            /// </summary>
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
      CHALLENGED_TIME = 5,
            [global::ProtoBuf.ProtoEnum(Name=@"IN_TEAM", Value=6)]
      IN_TEAM = 6,
            [global::ProtoBuf.ProtoEnum(Name=@"IS_CHALLENGED", Value=7)]
      IS_CHALLENGED = 7,
            /// <summary>
            /// Highest declared value; adding a code means adding a new Value, not reusing an
            /// existing one.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"ERROR", Value=8)]
      ERROR = 8
    }
  
  }

  /// <summary>
  /// Message of ten required integers followed by two repeated CHALLENGER_INFO lists. Every integer
  /// is written even at zero, so the smallest encoded form is twenty bytes: a key byte and a
  /// one-byte varint for each of tags 1 to 10.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_JJC_ENTER")]
  public class PKS_ZC_JJC_ENTER : global::ProtoBuf.IExtensible
  {
    public PKS_ZC_JJC_ENTER() {}
    
    /// <summary>
    /// Tag 1 varint; like the other integers here it uses no zigzag, so negatives cost ten bytes.
    /// </summary>
    private int _uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private int _rank;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// Required tag 3; zero is written explicitly, which lets a reader tell a sent zero apart from
    /// an absent field only by the tag being present.
    /// </summary>
    private int _yesterdayRank;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"yesterdayRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int yesterdayRank
    {
      get { return _yesterdayRank; }
      set { _yesterdayRank = value; }
    }
    private int _highestRank;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"highestRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int highestRank
    {
      get { return _highestRank; }
      set { _highestRank = value; }
    }
    private int _boughtTime;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"boughtTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int boughtTime
    {
      get { return _boughtTime; }
      set { _boughtTime = value; }
    }
    private int _challengedTime;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"challengedTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int challengedTime
    {
      get { return _challengedTime; }
      set { _challengedTime = value; }
    }
    /// <summary>
    /// Tag 7 integer, transmitted as-is with no unit conversion done in this class.
    /// </summary>
    private int _challengeCD;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"challengeCD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int challengeCD
    {
      get { return _challengeCD; }
      set { _challengeCD = value; }
    }
    /// <summary>
    /// Pet1 to Pet3 take tags 8 to 10 as three separate required integers rather than a list, so
    /// exactly three values are always sent.
    /// </summary>
    private int _Pet1;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Pet1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Pet1
    {
      get { return _Pet1; }
      set { _Pet1 = value; }
    }
    private int _Pet2;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"Pet2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Pet2
    {
      get { return _Pet2; }
      set { _Pet2 = value; }
    }
    private int _Pet3;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"Pet3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Pet3
    {
      get { return _Pet3; }
      set { _Pet3 = value; }
    }
    /// <summary>
    /// Each CHALLENGER_INFO entry is written as its own length-prefixed nested message under tag 11
    /// (key 0x5A). Entries are read back in order and appended to this read-only list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CHALLENGER_INFO> _topList = new global::System.Collections.Generic.List<CHALLENGER_INFO>();
    [global::ProtoBuf.ProtoMember(11, Name=@"topList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CHALLENGER_INFO> topList
    {
      get { return _topList; }
    }
  
    /// <summary>
    /// Tag 12 list of the same element type as topList. The two lists are kept apart only by their
    /// tags, so moving entries between them changes which tag they are written under.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CHALLENGER_INFO> _challengerList = new global::System.Collections.Generic.List<CHALLENGER_INFO>();
    [global::ProtoBuf.ProtoMember(12, Name=@"challengerList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CHALLENGER_INFO> challengerList
    {
      get { return _challengerList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Message with a required uid and one repeated CHALLENGER_INFO list under tag 2. The list shape
  /// matches challengerList in PKS_ZC_JJC_ENTER, but the tag numbers differ (2 here, 12 there).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_JJC_REFRESH_CHALLENGER")]
  public class PKS_ZC_JJC_REFRESH_CHALLENGER : global::ProtoBuf.IExtensible
  {
    public PKS_ZC_JJC_REFRESH_CHALLENGER() {}
    
    private int _uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// Starts empty on each new instance; merging a payload into an instance that already holds
    /// entries adds to them rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CHALLENGER_INFO> _challengerList = new global::System.Collections.Generic.List<CHALLENGER_INFO>();
    [global::ProtoBuf.ProtoMember(2, Name=@"challengerList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CHALLENGER_INFO> challengerList
    {
      get { return _challengerList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single required integer message; the field under tag 1 is the only content.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_AnotherSiteLogin")]
  public class PKS_ZC_AnotherSiteLogin : global::ProtoBuf.IExtensible
  {
    public PKS_ZC_AnotherSiteLogin() {}
    
    private int _TaskId;
    /// <summary>
    /// TaskId = 0 still encodes as 08 00 because the field is required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"TaskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TaskId
    {
      get { return _TaskId; }
      set { _TaskId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Generic-looking message of nine required integers and one required bool under tags 1 to 10.
  /// The class gives no meaning to the positions, so the sender and receiver must agree on what
  /// each one holds.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_SS_STRUCT")]
  public class PKS_SS_STRUCT : global::ProtoBuf.IExtensible
  {
    public PKS_SS_STRUCT() {}
    
    /// <summary>
    /// Tags follow declaration order, 1 for first through 9 for ninth; renaming a property keeps
    /// the wire format as long as the tag stays.
    /// </summary>
    private int _first;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"first", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int first
    {
      get { return _first; }
      set { _first = value; }
    }
    private int _second;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"second", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int second
    {
      get { return _second; }
      set { _second = value; }
    }
    private int _third;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"third", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int third
    {
      get { return _third; }
      set { _third = value; }
    }
    private int _fourth;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"fourth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fourth
    {
      get { return _fourth; }
      set { _fourth = value; }
    }
    private int _fifth;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"fifth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fifth
    {
      get { return _fifth; }
      set { _fifth = value; }
    }
    private int _sixth;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"sixth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sixth
    {
      get { return _sixth; }
      set { _sixth = value; }
    }
    /// <summary>
    /// Named seven rather than seventh, but it is tag 7 and sits between sixth and eighth as usual.
    /// </summary>
    private int _seven;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"seven", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int seven
    {
      get { return _seven; }
      set { _seven = value; }
    }
    private int _eighth;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"eighth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int eighth
    {
      get { return _eighth; }
      set { _eighth = value; }
    }
    private int _ninth;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"ninth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ninth
    {
      get { return _ninth; }
      set { _ninth = value; }
    }
    /// <summary>
    /// A bool is written as a varint 0 or 1 under tag 10, key 0x50. So success = true encodes as 50
    /// 01, and false is still written as 50 00.
    /// </summary>
    private bool _success;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool success
    {
      get { return _success; }
      set { _success = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Message of five required integers plus one nested reward message under tag 6. The reward is
  /// the only reference-type member, so it stays null until a PKS_ZC_ACQUISITION_TASK_REWARD is
  /// assigned.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_ACQUISITION_TASK")]
  public class PKS_ZC_ACQUISITION_TASK : global::ProtoBuf.IExtensible
  {
    public PKS_ZC_ACQUISITION_TASK() {}
    
    private int _BlessingCount;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"BlessingCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BlessingCount
    {
      get { return _BlessingCount; }
      set { _BlessingCount = value; }
    }
    private int _AcquisitionCount;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"AcquisitionCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AcquisitionCount
    {
      get { return _AcquisitionCount; }
      set { _AcquisitionCount = value; }
    }
    private int _GemId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"GemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GemId
    {
      get { return _GemId; }
      set { _GemId = value; }
    }
    private int _DeadCount;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"DeadCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DeadCount
    {
      get { return _DeadCount; }
      set { _DeadCount = value; }
    }
    /// <summary>
    /// Declared as int rather than bool, so any 32-bit value can be sent under tag 5.
    /// </summary>
    private int _IsDeleteTask;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"IsDeleteTask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int IsDeleteTask
    {
      get { return _IsDeleteTask; }
      set { _IsDeleteTask = value; }
    }
    /// <summary>
    /// Written as a length-prefixed nested message under tag 6, key 0x32. On read, protobuf-net
    /// builds the PKS_ZC_ACQUISITION_TASK_REWARD from those bytes.
    /// </summary>
    private PKS_ZC_ACQUISITION_TASK_REWARD _Reward;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PKS_ZC_ACQUISITION_TASK_REWARD Reward
    {
      get { return _Reward; }
      set { _Reward = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Nested reward message used by PKS_ZC_ACQUISITION_TASK: four integer amounts, an integer id and
  /// five bool flags. All ten fields are required, so every one is written even at its default.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_ACQUISITION_TASK_REWARD")]
  public class PKS_ZC_ACQUISITION_TASK_REWARD : global::ProtoBuf.IExtensible
  {
    public PKS_ZC_ACQUISITION_TASK_REWARD() {}
    
    /// <summary>
    /// Exp1 to Exp4 take tags 1 to 4 as separate integers, so the count of four is fixed by the
    /// contract.
    /// </summary>
    private int _Exp1;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Exp1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Exp1
    {
      get { return _Exp1; }
      set { _Exp1 = value; }
    }
    private int _Exp2;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Exp2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Exp2
    {
      get { return _Exp2; }
      set { _Exp2 = value; }
    }
    private int _Exp3;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Exp3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Exp3
    {
      get { return _Exp3; }
      set { _Exp3 = value; }
    }
    private int _Exp4;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Exp4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Exp4
    {
      get { return _Exp4; }
      set { _Exp4 = value; }
    }
    /// <summary>
    /// Separate from the GemId on PKS_ZC_ACQUISITION_TASK; each sits in its own message with its
    /// own tag (5 here, 3 there).
    /// </summary>
    private int _GemId;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"GemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GemId
    {
      get { return _GemId; }
      set { _GemId = value; }
    }
    /// <summary>
    /// Tags 6 to 10 are bools, each encoded as a single 0 or 1 byte after its key. Nothing in the
    /// class enforces any relation between the five flags.
    /// </summary>
    private bool _LowerCampAddExp;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"LowerCampAddExp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool LowerCampAddExp
    {
      get { return _LowerCampAddExp; }
      set { _LowerCampAddExp = value; }
    }
    private bool _TeamHasSameClanAddExp;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"TeamHasSameClanAddExp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool TeamHasSameClanAddExp
    {
      get { return _TeamHasSameClanAddExp; }
      set { _TeamHasSameClanAddExp = value; }
    }
    private bool _NoDeadAddExp;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"NoDeadAddExp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool NoDeadAddExp
    {
      get { return _NoDeadAddExp; }
      set { _NoDeadAddExp = value; }
    }
    private bool _TeamHasSameClanLowLevelAddExp;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"TeamHasSameClanLowLevelAddExp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool TeamHasSameClanLowLevelAddExp
    {
      get { return _TeamHasSameClanLowLevelAddExp; }
      set { _TeamHasSameClanLowLevelAddExp = value; }
    }
    private bool _ClanFightingWinnersAddExp;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"ClanFightingWinnersAddExp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool ClanFightingWinnersAddExp
    {
      get { return _ClanFightingWinnersAddExp; }
      set { _ClanFightingWinnersAddExp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs two required integers, InstanceId and BrickId. Both are always written, so the message
  /// is at least four bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_ACQUISITION_BRICK_ID")]
  public class PKS_ZC_ACQUISITION_BRICK_ID : global::ProtoBuf.IExtensible
  {
    public PKS_ZC_ACQUISITION_BRICK_ID() {}
    
    private int _InstanceId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"InstanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int InstanceId
    {
      get { return _InstanceId; }
      set { _InstanceId = value; }
    }
    private int _BrickId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"BrickId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BrickId
    {
      get { return _BrickId; }
      set { _BrickId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Message pairing a 64-bit unsigned id with six integer slots under tags 2 to 7. It is also the
  /// element type of PKS_ZC_REINFORCE_STATES.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_REINFORCE")]
  public class PKS_ZC_REINFORCE : global::ProtoBuf.IExtensible
  {
    public PKS_ZC_REINFORCE() {}
    
    private ulong _ItemUid;
    /// <summary>
    /// A ulong varint takes one to ten bytes. ItemUid = 127 fits in one byte after key 0x08, while
    /// values at or above 2^63 need ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ItemUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong ItemUid
    {
      get { return _ItemUid; }
      set { _ItemUid = value; }
    }
    /// <summary>
    /// Slot1 to Slot6 are six fixed required integers rather than a list, so all six are sent even
    /// when some are zero.
    /// </summary>
    private int _Slot1;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Slot1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Slot1
    {
      get { return _Slot1; }
      set { _Slot1 = value; }
    }
    private int _Slot2;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Slot2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Slot2
    {
      get { return _Slot2; }
      set { _Slot2 = value; }
    }
    private int _Slot3;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Slot3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Slot3
    {
      get { return _Slot3; }
      set { _Slot3 = value; }
    }
    private int _Slot4;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Slot4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Slot4
    {
      get { return _Slot4; }
      set { _Slot4 = value; }
    }
    private int _Slot5;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Slot5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Slot5
    {
      get { return _Slot5; }
      set { _Slot5 = value; }
    }
    private int _Slot6;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Slot6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Slot6
    {
      get { return _Slot6; }
      set { _Slot6 = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps a repeated list of PKS_ZC_REINFORCE. An empty list serializes to zero bytes, so an empty
  /// payload decodes as a message with no entries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_REINFORCE_STATES")]
  public class PKS_ZC_REINFORCE_STATES : global::ProtoBuf.IExtensible
  {
    public PKS_ZC_REINFORCE_STATES() {}
    
    /// <summary>
    /// Each entry is a length-prefixed PKS_ZC_REINFORCE under tag 1 (key 0x0A). Entries keep their
    /// order, and duplicates are kept as separate entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PKS_ZC_REINFORCE> _Reinforce = new global::System.Collections.Generic.List<PKS_ZC_REINFORCE>();
    [global::ProtoBuf.ProtoMember(1, Name=@"Reinforce", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PKS_ZC_REINFORCE> Reinforce
    {
      get { return _Reinforce; }
    }

    /// <summary>
    /// Same unknown-field store as the other classes; fields with unrecognized tags are kept here
    /// and written back when this message is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
