/*
 * Holds four small messages. PKS_ZC_TIME_FILTER pairs a FilterType with a RESULT code, a bool and
 * a day-of-week string. PKS_ZC_GET_ACTIVITY wraps a list of PKS_ZC_ACTIVITY entries, each an int
 * id with a bool flag. PKS_SET_TIMESPAN pairs an int id with a duration kept as a string. Every
 * scalar field is required, so it is always written, while the activity list writes nothing when
 * it is empty.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace Message.Server.Game.Protocol.ZC {
  
  #region Messages
  [global::System.Serializable, pb::ProtoContract(Name=@"PKS_ZC_TIME_FILTER")]
  public partial class PKS_ZC_TIME_FILTER : pb::IExtensible {
    /// <summary>
    /// Type starts at OddOrEvenNum, value 0, so an instance that is never assigned a Type reports
    /// that filter.
    /// </summary>
    private global::Message.Server.Game.Protocol.ZC.PKS_ZC_TIME_FILTER.FilterType _Type;
    /// <summary>
    /// Result and BoolResult are separate required fields, and nothing in this class links one to
    /// the other.
    /// </summary>
    private global::Message.Server.Game.Protocol.ZC.PKS_ZC_TIME_FILTER.RESULT _Result;
    private bool _BoolResult;
    /// <summary>
    /// TheDayOfWeek is free text that stays null until it is set. No day name or number format is
    /// checked here.
    /// </summary>
    private string _TheDayOfWeek;
    private pb::IExtension extensionObject;
    public PKS_ZC_TIME_FILTER() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::Message.Server.Game.Protocol.ZC.PKS_ZC_TIME_FILTER.FilterType Type {
      get { return _Type; }
      set { _Type = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::Message.Server.Game.Protocol.ZC.PKS_ZC_TIME_FILTER.RESULT Result {
      get { return _Result; }
      set { _Result = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"BoolResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool BoolResult {
      get { return _BoolResult; }
      set { _BoolResult = value; }
    }
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"TheDayOfWeek", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string TheDayOfWeek {
      get { return _TheDayOfWeek; }
      set { _TheDayOfWeek = value; }
    }
    
    /// <summary>
    /// Each value selects a kind of filter. The wire carries 0, 1 or 2, so these numbers must stay
    /// fixed for peers to agree.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"FilterType")]
    public enum FilterType {
      
      [global::ProtoBuf.ProtoEnum(Name=@"OddOrEvenNum", Value=0)] OddOrEvenNum = 0,
      [global::ProtoBuf.ProtoEnum(Name=@"DayOfTheWeek", Value=1)] DayOfTheWeek = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"TimePeriod", Value=2)] TimePeriod = 2
    }
    
    /// <summary>
    /// Has only two outcomes: SUCCESS, 0, which is also the default, and FAILED_TIME_FILTER_ERROR,
    /// 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
    public enum RESULT {
      
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)] SUCCESS = 0,
      [global::ProtoBuf.ProtoEnum(Name=@"FAILED_TIME_FILTER_ERROR", Value=1)] FAILED_TIME_FILTER_ERROR = 1
    }
    
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  [global::System.Serializable, pb::ProtoContract(Name=@"PKS_ZC_GET_ACTIVITY")]
  public partial class PKS_ZC_GET_ACTIVITY : pb::IExtensible {
    /// <summary>
    /// The list is readonly and never null. Deserialization appends one PKS_ZC_ACTIVITY per tag 1
    /// entry it reads.
    /// </summary>
    private readonly scg::List<global::Message.Server.Game.Protocol.ZC.PKS_ZC_ACTIVITY> _Activity = new scg::List<global::Message.Server.Game.Protocol.ZC.PKS_ZC_ACTIVITY>();
    private pb::IExtension extensionObject;
    public PKS_ZC_GET_ACTIVITY() {}
    
    [global::ProtoBuf.ProtoMember(1, Name=@"Activity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<global::Message.Server.Game.Protocol.ZC.PKS_ZC_ACTIVITY> Activity {
      get { return _Activity; }
    }
    
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  [global::System.Serializable, pb::ProtoContract(Name=@"PKS_ZC_ACTIVITY")]
  public partial class PKS_ZC_ACTIVITY : pb::IExtensible {
    private int _Id;
    /// <summary>
    /// isStart is required, so false is still written on the wire as 0.
    /// </summary>
    private bool _isStart;
    private pb::IExtension extensionObject;
    public PKS_ZC_ACTIVITY() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Id {
      get { return _Id; }
      set { _Id = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isStart", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isStart {
      get { return _isStart; }
      set { _isStart = value; }
    }
    
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  [global::System.Serializable, pb::ProtoContract(Name=@"PKS_SET_TIMESPAN")]
  public partial class PKS_SET_TIMESPAN : pb::IExtensible {
    /// <summary>
    /// WatchId uses TwosComplement, so a negative id costs ten bytes on the wire.
    /// </summary>
    private int _WatchId;
    /// <summary>
    /// SpendTime carries a duration as text. It is null until set, and this class does not parse
    /// it.
    /// </summary>
    private string _SpendTime;
    private pb::IExtension extensionObject;
    public PKS_SET_TIMESPAN() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"WatchId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int WatchId {
      get { return _WatchId; }
      set { _WatchId = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"SpendTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SpendTime {
      get { return _SpendTime; }
      set { _SpendTime = value; }
    }
    
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  #endregion
  
}

#endregion Designer generated code
