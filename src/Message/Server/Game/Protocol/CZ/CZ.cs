/*
 * Declares the protobuf-net message contracts of the CZ group; each class is a plain data holder
 * whose properties map one-to-one to numbered protobuf fields, with no logic beyond storing
 * values. A sender fills the properties and passes the object to protobuf-net, which writes each
 * value under its field number. A receiver gets a fresh instance through the public parameterless
 * constructor, and protobuf-net then sets the properties from the fields it reads. Every class
 * also implements IExtensible through a private extensionObject field, so field numbers the class
 * does not declare are kept and written back out on re-serialization. The classes share no state
 * and need no call order.
 */
namespace Message.Server.Game.Protocol.CZ
{
  using scg = global::System.Collections.Generic;
  #region Messages
  /// <summary>
  /// The contract Name only affects schema naming, because protobuf-net writes field numbers, never
  /// type or member names. This class declares no members, so an instance serializes to an empty
  /// body, and only its type tells it apart from the other member-less messages in this group.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_CLOSE_GODDESS_POOL")]
  [global::System.Serializable]
  public class PKS_CZ_CLOSE_GODDESS_POOL : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Holds fields read from the wire whose numbers this class does not declare. It stays null
    /// until protobuf-net asks for it with createIfMissing set, so a message without unknown fields
    /// allocates nothing extra.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// protobuf-net builds instances through this public parameterless constructor before it sets
    /// any member, so removing it or giving it parameters would break deserialization.
    /// </summary>
    public PKS_CZ_CLOSE_GODDESS_POOL() {}
    
    /// <summary>
    /// The explicit interface implementation is reachable only through IExtensible, which is how
    /// protobuf-net calls it. Extensible.GetExtensionObject takes the field by ref so that it can
    /// create the store on first demand and save it back here; with createIfMissing false it just
    /// returns the current value, which may be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Another member-less request: every instance encodes to the same empty body, apart from any
  /// extension data it picked up while being read.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_CHRISMAS_DAILY")]
  [global::System.Serializable]
  public class PKS_CZ_GET_CHRISMAS_DAILY : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_GET_CHRISMAS_DAILY() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_REDPACKET_WALL")]
  [global::System.Serializable]
  public class PKS_CZ_GET_REDPACKET_WALL : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Backing store for index; it stays 0 until it is set or read from the wire.
    /// </summary>
    private int _index;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_GET_REDPACKET_WALL() {}
    
    /// <summary>
    /// Field 1 is a plain varint. TwosComplement means negative values are not zigzag-encoded, so
    /// index = 5 costs two bytes with its key (08 05), while index = -1 needs ten payload bytes.
    /// IsRequired makes protobuf-net write the field even when it holds 0, so the receiver always
    /// gets an explicit value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index {
      get { return _index; }
      set { _index = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Empty request like the one above; adding a field later only needs a new unused number, and old
  /// peers would keep it as extension data instead of failing.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_RESET_REDPACKET_WALL")]
  [global::System.Serializable]
  public class PKS_CZ_RESET_REDPACKET_WALL : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_RESET_REDPACKET_WALL() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_FAMILY_INFO")]
  [global::System.Serializable]
  public class PKS_CZ_FAMILY_INFO : global::ProtoBuf.IExtensible {
    private int _page;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_FAMILY_INFO() {}
    
    /// <summary>
    /// Same encoding as index: page = 0 is still emitted as 08 00 because IsRequired is set, and
    /// page = 2 goes out as 08 02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int page {
      get { return _page; }
      set { _page = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_SEARCH_FAMILY")]
  [global::System.Serializable]
  public class PKS_CZ_SEARCH_FAMILY : global::ProtoBuf.IExtensible {
    private string _name;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_SEARCH_FAMILY() {}
    
    /// <summary>
    /// DataFormat.Default for a string gives a length-prefixed UTF-8 field, so name = "ab" encodes
    /// as 0A 02 61 62, where 0A is field 1 with wire type 2. Non-ASCII characters take several
    /// bytes each, and the length prefix counts bytes, not characters.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_JOIN_FAMILY")]
  [global::System.Serializable]
  public class PKS_CZ_JOIN_FAMILY : global::ProtoBuf.IExtensible {
    private int _fid;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_JOIN_FAMILY() {}
    
    /// <summary>
    /// fid travels as a field 1 varint under the same rules as the other int fields here; changing
    /// the number 1 would make old and new peers read the value from different fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"fid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fid {
      get { return _fid; }
      set { _fid = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_CREATE_FAMILY")]
  [global::System.Serializable]
  public class PKS_CZ_CREATE_FAMILY : global::ProtoBuf.IExtensible {
    private string _name;
    private string _declaration;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_CREATE_FAMILY() {}
    
    /// <summary>
    /// The two strings sit under numbers 1 and 2. protobuf-net matches them by number, so their
    /// order in the class or on the wire does not matter, but swapping the numbers would swap the
    /// values for any peer that keeps the old mapping.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// declaration has key byte 0x12: field number 2 shifted left by three bits, plus wire type 2
    /// for length-delimited data.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"declaration", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string declaration {
      get { return _declaration; }
      set { _declaration = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_FAMILY_APPLY_LIST")]
  [global::System.Serializable]
  public class PKS_CZ_FAMILY_APPLY_LIST : global::ProtoBuf.IExtensible {
    private int _page;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_FAMILY_APPLY_LIST() {}
    
    /// <summary>
    /// page here is independent of the page in PKS_CZ_FAMILY_INFO; field numbers only have meaning
    /// inside their own contract.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int page {
      get { return _page; }
      set { _page = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_FAMILY_APPLICATION_AGREE")]
  [global::System.Serializable]
  public class PKS_CZ_FAMILY_APPLICATION_AGREE : global::ProtoBuf.IExtensible {
    private bool _agree;
    private int _applyUid;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_FAMILY_APPLICATION_AGREE() {}
    
    /// <summary>
    /// A bool with DataFormat.Default goes out as a varint 0 or 1, so agree = false still costs two
    /// bytes (08 00) because the field is required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"agree", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool agree {
      get { return _agree; }
      set { _agree = value; }
    }
    /// <summary>
    /// applyUid under field 2 uses key 0x10 followed by its varint; for example a value of 300
    /// encodes as 10 AC 02, the low seven bits first with the continuation bit set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"applyUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int applyUid {
      get { return _applyUid; }
      set { _applyUid = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_ASSIGN_FAMILY_TITLE")]
  [global::System.Serializable]
  public class PKS_CZ_ASSIGN_FAMILY_TITLE : global::ProtoBuf.IExtensible {
    private int _memberUid;
    private int _title;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_ASSIGN_FAMILY_TITLE() {}
    
    /// <summary>
    /// memberUid and title are separate required varints. Nothing in this class ties a title value
    /// to a range, so any int, including negatives, is written as given.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"memberUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int memberUid {
      get { return _memberUid; }
      set { _memberUid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int title {
      get { return _title; }
      set { _title = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_QUIT_FAMILY")]
  [global::System.Serializable]
  public class PKS_CZ_QUIT_FAMILY : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_QUIT_FAMILY() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_KICK_FAMILY_MEMBER")]
  [global::System.Serializable]
  public class PKS_CZ_KICK_FAMILY_MEMBER : global::ProtoBuf.IExtensible {
    private int _memberUid;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_KICK_FAMILY_MEMBER() {}
    
    /// <summary>
    /// Same field 1 number and encoding as memberUid in PKS_CZ_ASSIGN_FAMILY_TITLE, but the two
    /// contracts are mapped independently, so changing one leaves the other untouched.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"memberUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int memberUid {
      get { return _memberUid; }
      set { _memberUid = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_FAMILY_RANK")]
  [global::System.Serializable]
  public class PKS_CZ_FAMILY_RANK : global::ProtoBuf.IExtensible {
    private int _camp;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_FAMILY_RANK() {}
    
    /// <summary>
    /// camp is a required varint; camp = 0 is written explicitly rather than left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int camp {
      get { return _camp; }
      set { _camp = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_FAMILY_BLESS")]
  [global::System.Serializable]
  public class PKS_CZ_FAMILY_BLESS : global::ProtoBuf.IExtensible {
    private bool _useDiamond;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_FAMILY_BLESS() {}
    
    /// <summary>
    /// useDiamond = true encodes as 08 01 and false as 08 00; both are always present because the
    /// field is required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"useDiamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool useDiamond {
      get { return _useDiamond; }
      set { _useDiamond = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_FAMILY_CONTENT_EDIT")]
  [global::System.Serializable]
  public class PKS_CZ_FAMILY_CONTENT_EDIT : global::ProtoBuf.IExtensible {
    private int _type;
    private string _content;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_FAMILY_CONTENT_EDIT() {}
    
    /// <summary>
    /// type and content are independent fields, and nothing in this class checks that content suits
    /// type. type = 1 with content "x" encodes as 08 01 12 01 78.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string content {
      get { return _content; }
      set { _content = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_HELP_FAMILY_MEMBER")]
  [global::System.Serializable]
  public class PKS_CZ_HELP_FAMILY_MEMBER : global::ProtoBuf.IExtensible {
    private int _mapId;
    private int _channel;
    private float _posX;
    private float _posY;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_HELP_FAMILY_MEMBER() {}
    
    /// <summary>
    /// mapId and channel are required varints in fields 1 and 2, the same numbers they use in
    /// PKS_CZ_CHOOSE_MAP, though each contract is mapped on its own.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapId {
      get { return _mapId; }
      set { _mapId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int channel {
      get { return _channel; }
      set { _channel = value; }
    }
    /// <summary>
    /// FixedSize for a float writes the value as four little-endian bytes with wire type 5 whatever
    /// its magnitude; the key for field 3 is 0x1D, so posX = 1.0f encodes as 1D 00 00 80 3F.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"posX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float posX {
      get { return _posX; }
      set { _posX = value; }
    }
    /// <summary>
    /// posY is field 4 with key 0x25. The float bits are copied as they are, so no rounding or
    /// scaling happens in the encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"posY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float posY {
      get { return _posY; }
      set { _posY = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Member-less request; its empty body means every instance encodes identically.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_UNFREEZE_FAMILY_CONTRIBUTION")]
  [global::System.Serializable]
  public class PKS_CZ_UNFREEZE_FAMILY_CONTRIBUTION : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_UNFREEZE_FAMILY_CONTRIBUTION() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_FAMILY_PRACTICE")]
  [global::System.Serializable]
  public class PKS_CZ_FAMILY_PRACTICE : global::ProtoBuf.IExtensible {
    private bool _useItem;
    private bool _single;
    private int _id;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_FAMILY_PRACTICE() {}
    
    /// <summary>
    /// useItem and single are independent required flags, so both false still encodes as 08 00 10
    /// 00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"useItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool useItem {
      get { return _useItem; }
      set { _useItem = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"single", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool single {
      get { return _single; }
      set { _single = value; }
    }
    /// <summary>
    /// id is field 3 with key 0x18; id = 7 adds 18 07 after the two flags.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Empty request; any data the receiver needs has to come from somewhere other than this body.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_FAMILY_PRACTICE_INFO")]
  [global::System.Serializable]
  public class PKS_CZ_FAMILY_PRACTICE_INFO : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_FAMILY_PRACTICE_INFO() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_CHOOSE_MAP")]
  [global::System.Serializable]
  public class PKS_CZ_CHOOSE_MAP : global::ProtoBuf.IExtensible {
    private int _mapId;
    private int _channel;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_CHOOSE_MAP() {}
    
    /// <summary>
    /// Field 1 varint; mapId = 0 is still written as 08 00 because the field is required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapId {
      get { return _mapId; }
      set { _mapId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int channel {
      get { return _channel; }
      set { _channel = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Member-less message; nothing in it can vary between instances.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_IGNORE_TEAM_HELP")]
  [global::System.Serializable]
  public class PKS_CZ_IGNORE_TEAM_HELP : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_IGNORE_TEAM_HELP() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_OFFLINE_LOGIN")]
  [global::System.Serializable]
  public class PKS_CZ_OFFLINE_LOGIN : global::ProtoBuf.IExtensible {
    private int _uid;
    private int _token;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_OFFLINE_LOGIN() {}
    
    /// <summary>
    /// uid and token are both signed 32-bit ints sent as plain varints; a negative token takes ten
    /// bytes on the wire because TwosComplement does not zigzag-encode it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int uid {
      get { return _uid; }
      set { _uid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int token {
      get { return _token; }
      set { _token = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GIFT_CODE")]
  [global::System.Serializable]
  public class PKS_CZ_GIFT_CODE : global::ProtoBuf.IExtensible {
    private string _code;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_GIFT_CODE() {}
    
    /// <summary>
    /// code is a required length-prefixed UTF-8 string in field 1, encoded the same way as name in
    /// PKS_CZ_SEARCH_FAMILY.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string code {
      get { return _code; }
      set { _code = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Empty request; extensionObject is the only per-instance state it can carry.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_FAMILY_DUNGEON_INFO")]
  [global::System.Serializable]
  public class PKS_CZ_GET_FAMILY_DUNGEON_INFO : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_GET_FAMILY_DUNGEON_INFO() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_FAMILY_DUNGEON_FIRST")]
  [global::System.Serializable]
  public class PKS_CZ_GET_FAMILY_DUNGEON_FIRST : global::ProtoBuf.IExtensible {
    private int _Stage;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_GET_FAMILY_DUNGEON_FIRST() {}
    
    /// <summary>
    /// The capitalised Stage only affects the member and schema names. The three contracts below
    /// also put Stage at field 1, and each is mapped on its own.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Stage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Stage {
      get { return _Stage; }
      set { _Stage = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_FAMILY_DUNGEON_SINGLE")]
  [global::System.Serializable]
  public class PKS_CZ_GET_FAMILY_DUNGEON_SINGLE : global::ProtoBuf.IExtensible {
    private int _Stage;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_GET_FAMILY_DUNGEON_SINGLE() {}
    
    /// <summary>
    /// Same single required field as PKS_CZ_GET_FAMILY_DUNGEON_FIRST, so the two bodies are
    /// byte-for-byte identical for equal Stage values; only the message type separates them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Stage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Stage {
      get { return _Stage; }
      set { _Stage = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_FAMILY_DUNGEON_ACCUMULATE")]
  [global::System.Serializable]
  public class PKS_CZ_GET_FAMILY_DUNGEON_ACCUMULATE : global::ProtoBuf.IExtensible {
    private int _Stage;
    private int _Page;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_GET_FAMILY_DUNGEON_ACCUMULATE() {}
    
    /// <summary>
    /// Stage and Page are required varints in fields 1 and 2; Stage = 3 with Page = 0 encodes as 08
    /// 03 10 00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Stage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Stage {
      get { return _Stage; }
      set { _Stage = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Page {
      get { return _Page; }
      set { _Page = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_FAMILY_DUNGEON_REWARD")]
  [global::System.Serializable]
  public class PKS_CZ_GET_FAMILY_DUNGEON_REWARD : global::ProtoBuf.IExtensible {
    private int _Stage;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_GET_FAMILY_DUNGEON_REWARD() {}
    
    /// <summary>
    /// Stage again at field 1; renaming the property is harmless for the wire as long as the number
    /// 1 stays.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Stage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Stage {
      get { return _Stage; }
      set { _Stage = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Member-less message, encoded as an empty body.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_LEAVE_FAMILY_DUNGEON")]
  [global::System.Serializable]
  public class PKS_CZ_LEAVE_FAMILY_DUNGEON : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_LEAVE_FAMILY_DUNGEON() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_FAMILY_WAR_INFO")]
  [global::System.Serializable]
  public class PKS_CZ_GET_FAMILY_WAR_INFO : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Empty request like the others in this group; it relies on the message type alone.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_GET_FAMILY_WAR_INFO() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_OPEN_FAMILY_WAR_MEMBER")]
  [global::System.Serializable]
  public class PKS_CZ_OPEN_FAMILY_WAR_MEMBER : global::ProtoBuf.IExtensible {
    private int _Page;
    private int _Filter;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_OPEN_FAMILY_WAR_MEMBER() {}
    
    /// <summary>
    /// Page and Filter are required varints; Filter is a plain int with no range enforced here, so
    /// any value, including negatives, is sent as given.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Page {
      get { return _Page; }
      set { _Page = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Filter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Filter {
      get { return _Filter; }
      set { _Filter = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_SAVE_FAMILY_WAR_MEMBER")]
  [global::System.Serializable]
  public class PKS_CZ_SAVE_FAMILY_WAR_MEMBER : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The list is created together with the object and exposed without a setter, so protobuf-net
    /// fills this same instance by adding to it. Because the field is readonly and initialized
    /// here, Uids is never null, and an empty list is the no-data case.
    /// </summary>
    private readonly scg::List<int> _Uids = new scg::List<int>();

    public PKS_CZ_SAVE_FAMILY_WAR_MEMBER() {}
    
    /// <summary>
    /// IsRequired is not set, and an empty list writes nothing, so the receiver sees an empty list
    /// either way. Without IsPacked each element is its own field-1 varint: Uids = [3, 5] encodes
    /// as 08 03 08 05, and reading appends every occurrence in order, duplicates included.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"Uids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<int> Uids {
      // Callers add to or clear the returned list directly. Merging data into an instance that
      // already holds items appends rather than replaces, so reusing an instance needs a Clear
      // first.
      get { return _Uids; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Member-less request; it serializes to an empty body.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_GET_FAMILY_WAR_REWARD")]
  [global::System.Serializable]
  public class PKS_CZ_GET_FAMILY_WAR_REWARD : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_GET_FAMILY_WAR_REWARD() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_ENTER_FAMILY_WAR")]
  [global::System.Serializable]
  public class PKS_CZ_ENTER_FAMILY_WAR : global::ProtoBuf.IExtensible {
    private int _DungeonId;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_ENTER_FAMILY_WAR() {}
    
    /// <summary>
    /// DungeonId is a required field 1 varint; DungeonId = 0 is still sent explicitly.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"DungeonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DungeonId {
      get { return _DungeonId; }
      set { _DungeonId = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PKS_CZ_COLLECT_ITEM")]
  [global::System.Serializable]
  public class PKS_CZ_COLLECT_ITEM : global::ProtoBuf.IExtensible {
    private int _type;
    private int _instanceId;
    private global::ProtoBuf.IExtension extensionObject;

    public PKS_CZ_COLLECT_ITEM() {}
    
    /// <summary>
    /// type and instanceId are independent required varints in fields 1 and 2. type = 2 with
    /// instanceId = 300 encodes as 08 02 10 AC 02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"instanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int instanceId {
      get { return _instanceId; }
      set { _instanceId = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  #endregion
}
