/*
 * Declares protobuf-net message contracts, each class a flat holder of int, bool, enum or repeated
 * int fields with no logic beyond property accessors. To encode, a caller sets properties or adds
 * to a list and passes the instance to the protobuf-net serializer, which writes each value under
 * its ProtoMember tag in the declared DataFormat. Decoding runs the other way through the public
 * parameterless constructors and setters. The classes share no state; each keeps its own private
 * extension store, so fields it has no member for can survive a decode-encode round trip. Tag
 * numbers and enum values form the wire layout, so changing them changes what every encoded
 * message means.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
  /// <summary>
  /// Three required fields go out in tag order 1 to 3; with Type = Gold, ItemId = 0 and Count = 50,
  /// all three are still written because each is required, giving the bytes 08 01 10 00 18 32.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_EMAIL_ATTACHMENT")]
  public class PKS_CZ_EMAIL_ATTACHMENT : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net needs a way to create an instance when decoding; this empty public constructor
    /// provides it, so every field starts at its default until the setters run.
    /// </summary>
    public PKS_CZ_EMAIL_ATTACHMENT() {}
    
    /// <summary>
    /// A fresh instance holds AttachmentType.Item here (numeric 0), so an unset Type cannot be told
    /// apart from an explicit Item.
    /// </summary>
    private PKS_CZ_EMAIL_ATTACHMENT.AttachmentType _Type;
    /// <summary>
    /// TwosComplement writes the enum as a plain varint of its numeric value, and IsRequired makes
    /// the serializer emit it even at the default Item, so the bytes always carry an explicit type.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PKS_CZ_EMAIL_ATTACHMENT.AttachmentType Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private int _ItemId;
    /// <summary>
    /// ItemId travels under tag 2; a negative id costs ten bytes on the wire, because
    /// TwosComplement sign-extends negative ints to 64 bits before varint encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="ItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemId
    {
      get { return _ItemId; }
      set { _ItemId = value; }
    }
    private int _Count;
    /// <summary>
    /// No range check exists here, so zero, negative or very large counts are all accepted and
    /// written as tag 3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Count
    {
      get { return _Count; }
      set { _Count = value; }
    }

    /// <summary>
    /// The ProtoEnum Value entries are the numbers put on the wire, and they match the C# values
    /// one for one; renumbering either side changes what an existing encoded Type means.
    /// </summary>
    [ProtoContract(Name="AttachmentType")]
    public enum AttachmentType
    {
            
      /// <summary>
      /// Item is 0, the value an unset field of this enum type takes.
      /// </summary>
      [ProtoEnum(Name="Item", Value=0)]
      Item = 0,
            
      [ProtoEnum(Name="Gold", Value=1)]
      Gold = 1,
            
      [ProtoEnum(Name="Heart", Value=2)]
      Heart = 2,
            
      [ProtoEnum(Name="Stamina", Value=3)]
      Stamina = 3,
            
      /// <summary>
      /// Diamond, at 4, is the highest declared value; the declared values run without gaps from 0
      /// to 4.
      /// </summary>
      [ProtoEnum(Name="Diamond", Value=4)]
      Diamond = 4
    }
    /// <summary>
    /// Holds any encoded fields this class has no member for, so they can be written back out on
    /// re-encode; it stays null until protobuf-net asks for it with createIfMissing set to true.
    /// </summary>
    private IExtension extensionObject;
    
    /// <summary>
    /// Being an explicit interface implementation, it is reachable only through an IExtensible
    /// reference; Extensible.GetExtensionObject creates the store in the ref field when
    /// createIfMissing is true and otherwise hands back whatever is there.
    /// </summary>
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The only content is a repeated uid list, so an instance whose list is empty encodes to zero
  /// bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_EMAIL_DELETE")]
  public class PKS_CZ_EMAIL_DELETE : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_EMAIL_DELETE() {}
    
    /// <summary>
    /// Readonly and created at construction, so the list is never null; protobuf-net adds decoded
    /// elements to this existing list, which means decoding into an instance that already holds
    /// entries appends to them rather than replacing them.
    /// </summary>
    private readonly List<int> _EmailUids = new List<int>();
    /// <summary>
    /// With neither IsRequired nor IsPacked, each uid is written as its own tag 1 entry, so {7, 9}
    /// becomes 08 07 08 09, and duplicates are kept in the order given.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name="EmailUids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> EmailUids
    {
      // There is no setter, so callers fill or clear this list in place instead of assigning a new
      // one.
      get { return _EmailUids; }
    }
  
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A single required Uid at tag 1; Uid = 5 encodes as 08 05, and Uid = 0 still produces 08 00
  /// because the field is required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_EMAIL_READ")]
  public class PKS_CZ_EMAIL_READ : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_EMAIL_READ() {}
    
    private int _Uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Uid
    {
      get { return _Uid; }
      set { _Uid = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// This has the same single tag 1 Uid layout as the read message, so equal Uid values give
  /// identical bytes; the decoder must already know which of the two types it is reading.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_PICKUP_ATTACHMENT")]
  public class PKS_CZ_PICKUP_ATTACHMENT : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_PICKUP_ATTACHMENT() {}
    
    private int _Uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Uid
    {
      get { return _Uid; }
      set { _Uid = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Another single required Uid at tag 1, laid out exactly like the read and pickup messages
  /// above.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_EMAIL_OPENE_BOX")]
  public class PKS_CZ_EMAIL_OPENE_BOX : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_EMAIL_OPENE_BOX() {}
    
    private int _Uid;
    /// <summary>
    /// The Name strings in ProtoMember affect only schema naming; on the wire only the tag number
    /// and format count, so renaming this property keeps old bytes readable while changing the tag
    /// would not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Uid
    {
      get { return _Uid; }
      set { _Uid = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A single required Number at tag 1; the R variant below has exactly the same layout.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_ADD_WONDERLAND_C_NUMBER")]
  public class PKS_CZ_ADD_WONDERLAND_C_NUMBER : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_ADD_WONDERLAND_C_NUMBER() {}
    
    /// <summary>
    /// Number takes any int; zero is still sent as 08 00, and a negative value takes ten bytes.
    /// </summary>
    private int _Number;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Number
    {
      get { return _Number; }
      set { _Number = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Encodes identically to the C variant, so a given Number yields the same bytes under either
  /// type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_ADD_WONDERLAND_R_NUMBER")]
  public class PKS_CZ_ADD_WONDERLAND_R_NUMBER : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_ADD_WONDERLAND_R_NUMBER() {}
    
    private int _Number;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Number
    {
      get { return _Number; }
      set { _Number = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two required ints in tag order; WonderlandId = 3 and WonderlandUid = 300 encode as 08 03 10 AC
  /// 02, the second value needing two varint bytes because 300 exceeds 127.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_LEAVE_WONDERLAND")]
  public class PKS_CZ_LEAVE_WONDERLAND : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_LEAVE_WONDERLAND() {}
    
    private int _WonderlandId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="WonderlandId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int WonderlandId
    {
      get { return _WonderlandId; }
      set { _WonderlandId = value; }
    }
    private int _WonderlandUid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="WonderlandUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int WonderlandUid
    {
      get { return _WonderlandUid; }
      set { _WonderlandUid = value; }
    }
    /// <summary>
    /// As in every class here, this store exists per instance and is not shared with any other
    /// message.
    /// </summary>
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A single required DungeonId at tag 1; the prayer, prayer reward and reset prayer classes that
  /// follow share this layout exactly.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_WONDERLAND_END")]
  public class PKS_CZ_WONDERLAND_END : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_WONDERLAND_END() {}
    
    private int _DungeonId;
    /// <summary>
    /// DungeonId = 1000 encodes as 08 E8 07: the low seven bits with the continuation bit set, then
    /// the remaining bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="DungeonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DungeonId
    {
      get { return _DungeonId; }
      set { _DungeonId = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same single DungeonId layout as the end message above.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_WONDERLAND_PRAYER")]
  public class PKS_CZ_WONDERLAND_PRAYER : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_WONDERLAND_PRAYER() {}
    
    private int _DungeonId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="DungeonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DungeonId
    {
      get { return _DungeonId; }
      set { _DungeonId = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same single DungeonId layout; the bytes alone do not reveal which of these four types produced
  /// them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_GET_PRAYER_REWARD")]
  public class PKS_CZ_GET_PRAYER_REWARD : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_GET_PRAYER_REWARD() {}
    
    private int _DungeonId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="DungeonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DungeonId
    {
      get { return _DungeonId; }
      set { _DungeonId = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Last of the four DungeonId-only messages, with an identical encoding.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_RESET_PRAYER")]
  public class PKS_CZ_RESET_PRAYER : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_RESET_PRAYER() {}
    
    private int _DungeonId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="DungeonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DungeonId
    {
      get { return _DungeonId; }
      set { _DungeonId = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Id and IndexNum are both required, so even with IndexNum = 0 the tag 2 entry 10 00 is still
  /// written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_AREA_REWARD")]
  public class PKS_CZ_AREA_REWARD : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_AREA_REWARD() {}
    
    private int _Id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    private int _IndexNum;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="IndexNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int IndexNum
    {
      get { return _IndexNum; }
      set { _IndexNum = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single required instance_id at tag 1; the property keeps the lower-case name used in its
  /// contract Name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_JJC_ENTER")]
  public class PKS_CZ_JJC_ENTER : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_JJC_ENTER() {}
    
    private int _instance_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int instance_id
    {
      get { return _instance_id; }
      set { _instance_id = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single required challenge_uid at tag 1, with no check on its value.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_JJC_CHALLENGE_PC")]
  public class PKS_CZ_JJC_CHALLENGE_PC : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_JJC_CHALLENGE_PC() {}
    
    private int _challenge_uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="challenge_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int challenge_uid
    {
      get { return _challenge_uid; }
      set { _challenge_uid = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same single instance_id layout as the enter message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_JJC_REFRESH_CHALLENGER")]
  public class PKS_CZ_JJC_REFRESH_CHALLENGER : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_JJC_REFRESH_CHALLENGER() {}
    
    private int _instance_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int instance_id
    {
      get { return _instance_id; }
      set { _instance_id = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// instance_id at tag 1 plus cost_diamond at tag 2; the buy message below has the identical
  /// layout.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_JJC_CHALLENGE_NOW")]
  public class PKS_CZ_JJC_CHALLENGE_NOW : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_JJC_CHALLENGE_NOW() {}
    
    private int _instance_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int instance_id
    {
      get { return _instance_id; }
      set { _instance_id = value; }
    }
    private int _cost_diamond;
    /// <summary>
    /// cost_diamond is a plain int with no check here; a value of 20 encodes as 10 14, and zero is
    /// still written as 10 00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="cost_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cost_diamond
    {
      get { return _cost_diamond; }
      set { _cost_diamond = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same two fields and tags as the challenge-now message, so equal values give byte-for-byte
  /// equal encodings.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_JJC_BUY_CHALLENGE")]
  public class PKS_CZ_JJC_BUY_CHALLENGE : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_JJC_BUY_CHALLENGE() {}
    
    private int _instance_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int instance_id
    {
      get { return _instance_id; }
      set { _instance_id = value; }
    }
    private int _cost_diamond;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="cost_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cost_diamond
    {
      get { return _cost_diamond; }
      set { _cost_diamond = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single instance_id layout, shared with the show-record, enable, finish and battle enter
  /// messages below.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_JJC_SHOW_RANK")]
  public class PKS_CZ_JJC_SHOW_RANK : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_JJC_SHOW_RANK() {}
    
    private int _instance_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int instance_id
    {
      get { return _instance_id; }
      set { _instance_id = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Identical encoding to the show-rank message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_JJC_SHOW_VS_RECORD")]
  public class PKS_CZ_JJC_SHOW_VS_RECORD : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_JJC_SHOW_VS_RECORD() {}
    
    private int _instance_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int instance_id
    {
      get { return _instance_id; }
      set { _instance_id = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Identical single instance_id encoding.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_JJC_ENABLE")]
  public class PKS_CZ_JJC_ENABLE : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_JJC_ENABLE() {}
    
    private int _instance_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int instance_id
    {
      get { return _instance_id; }
      set { _instance_id = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Identical single instance_id encoding.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_JJC_CHALLENGE_FINISH")]
  public class PKS_CZ_JJC_CHALLENGE_FINISH : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_JJC_CHALLENGE_FINISH() {}
    
    private int _instance_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int instance_id
    {
      get { return _instance_id; }
      set { _instance_id = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Identical single instance_id encoding, despite the different name prefix.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_BATTLE_ENTER")]
  public class PKS_CZ_BATTLE_ENTER : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_BATTLE_ENTER() {}
    
    private int _instance_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int instance_id
    {
      get { return _instance_id; }
      set { _instance_id = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Like the email delete message, the only content is a repeated int list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_JJC_SAVE_SKILL")]
  public class PKS_CZ_JJC_SAVE_SKILL : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_JJC_SAVE_SKILL() {}
    
    /// <summary>
    /// Created at construction, so Skills is never null; decoding appends to whatever the list
    /// already holds, and element order is kept as encoded.
    /// </summary>
    private readonly List<int> _Skills = new List<int>();
    /// <summary>
    /// A non-packed repeated field: an empty list writes nothing, and skills {4, 4} produce two
    /// separate 08 04 entries with the duplicate kept.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name="Skills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> Skills
    {
      get { return _Skills; }
    }
  
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single required index at tag 1; index = 0 is still sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_JJC_VIDEO")]
  public class PKS_CZ_JJC_VIDEO : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_JJC_VIDEO() {}
    
    private int _index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Six required fields; with positionid = 2, recasttimes = 1, isLockA1 true and the rest false,
  /// the bytes are 08 02 10 01 18 01 20 00 28 00 30 00.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_AbilityBookRecast")]
  public class PKS_CZ_AbilityBookRecast : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_AbilityBookRecast() {}
    
    private int _positionid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="positionid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int positionid
    {
      get { return _positionid; }
      set { _positionid = value; }
    }
    private int _recasttimes;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="recasttimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int recasttimes
    {
      get { return _recasttimes; }
      set { _recasttimes = value; }
    }
    private bool _isLockA1;
    /// <summary>
    /// Default format for a bool is a varint of 0 or 1; being required, a false value is written as
    /// a zero entry rather than left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="isLockA1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isLockA1
    {
      get { return _isLockA1; }
      set { _isLockA1 = value; }
    }
    private bool _isLockA2;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="isLockA2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isLockA2
    {
      get { return _isLockA2; }
      set { _isLockA2 = value; }
    }
    private bool _isLockA3;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="isLockA3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isLockA3
    {
      get { return _isLockA3; }
      set { _isLockA3 = value; }
    }
    private bool _use_diamond;
    /// <summary>
    /// use_diamond sits at tag 6, the last field, so its key byte is 30.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="use_diamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool use_diamond
    {
      get { return _use_diamond; }
      set { _use_diamond = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single required positionid at tag 1, the same layout as the three slot messages at the end.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_AbilityBookOpen")]
  public class PKS_CZ_AbilityBookOpen : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_AbilityBookOpen() {}
    
    private int _positionid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="positionid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int positionid
    {
      get { return _positionid; }
      set { _positionid = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Here positionid sits at tag 2 behind num, unlike the other positionid messages where it is tag
  /// 1, so the same value follows key byte 10 instead of 08.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_ChooseAbilityRecast")]
  public class PKS_CZ_ChooseAbilityRecast : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_ChooseAbilityRecast() {}
    
    private int _num;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private int _positionid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="positionid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int positionid
    {
      get { return _positionid; }
      set { _positionid = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single required num at tag 1; num = 3 encodes as 08 03.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_PetGetResource")]
  public class PKS_CZ_PetGetResource : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_PetGetResource() {}
    
    private int _num;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single required positionid at tag 1, encoded the same as the open and other slot messages.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_AbilityOpenSlot2")]
  public class PKS_CZ_AbilityOpenSlot2 : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_AbilityOpenSlot2() {}
    
    private int _positionid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="positionid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int positionid
    {
      get { return _positionid; }
      set { _positionid = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same layout as the slot 2 message; only the type the decoder chooses separates them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_AbilityOpenSlot3")]
  public class PKS_CZ_AbilityOpenSlot3 : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_AbilityOpenSlot3() {}
    
    private int _positionid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="positionid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int positionid
    {
      get { return _positionid; }
      set { _positionid = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same single positionid layout as the two slot messages above; positionid = 1 encodes as 08 01
  /// in all three.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PKS_CZ_AbilityOpenSlot2And3")]
  public class PKS_CZ_AbilityOpenSlot2And3 : global::ProtoBuf.IExtensible
  {
    public PKS_CZ_AbilityOpenSlot2And3() {}
    
    private int _positionid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="positionid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int positionid
    {
      get { return _positionid; }
      set { _positionid = value; }
    }
    private IExtension extensionObject;
    
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
