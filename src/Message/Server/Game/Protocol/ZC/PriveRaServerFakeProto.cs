#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Message.Server.Game.Protocol.ZC
{

    /// <summary>
    /// Twelve fields with tags 1 through 12 and no gaps. Ten are required scalars or strings, and
    /// Args and Nums are repeated. Because IsRequired is set, a scalar that equals 0 is still
    /// written instead of being skipped, so State = 0 or Cost = 0 still appears on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_LOVER_SELECT")]
    [global::System.Serializable]
    public class PKS_ZC_LOVER_SELECT : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The public parameterless constructor lets the serializer create an empty instance before
        /// it assigns fields decoded from the stream.
        /// </summary>
        public PKS_ZC_LOVER_SELECT() {}
        
        private int _Camp;
        /// <summary>
        /// TwosComplement writes the int as a plain varint, with key byte (1 &lt;&lt; 3) | 0 =
        /// 0x08. The value 5 takes one byte and 300 takes two, but a negative value such as -1 is
        /// sign-extended to 64 bits and takes ten bytes, because it is not ZigZag-encoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Camp
        {
            get { return _Camp; }
            set { _Camp = value; }
        }
        private string _Name;
        /// <summary>
        /// A string with DataFormat.Default is written length-delimited as UTF-8 under key (2
        /// &lt;&lt; 3) | 2 = 0x12. A two-character ASCII name therefore costs four bytes: key,
        /// length and two bytes of text.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private int _Identity;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Identity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Identity
        {
            get { return _Identity; }
            set { _Identity = value; }
        }
        private int _State;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int State
        {
            get { return _State; }
            set { _State = value; }
        }
        private int _SelectIndex;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"SelectIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SelectIndex
        {
            get { return _SelectIndex; }
            set { _SelectIndex = value; }
        }
        /// <summary>
        /// The list has no setter and is created once, so it is never null. On read the serializer
        /// appends decoded entries to it. An empty list puts nothing for tag 6 on the wire, and
        /// each string is written as its own tag-6 entry.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _Args = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(6, Name=@"Args", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> Args
        {
            get { return _Args; }
        }
  
        /// <summary>
        /// IsPacked is not set, so every int carries its own key byte 0x38, which is (7 &lt;&lt; 3)
        /// | 0. Sending 1, 2 and 3 therefore costs six bytes, where a packed encoding would need
        /// five.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _Nums = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(7, Name=@"Nums", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> Nums
        {
            get { return _Nums; }
        }
  
        private int _Uid;
        /// <summary>
        /// Uid sits at tag 8, after the two repeated fields. Tag order, not property order, decides
        /// where the serializer looks for it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Uid
        {
            get { return _Uid; }
            set { _Uid = value; }
        }
        private int _TotalDiamond;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"TotalDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int TotalDiamond
        {
            get { return _TotalDiamond; }
            set { _TotalDiamond = value; }
        }
        private int _Cost;
        /// <summary>
        /// Tags 1 to 15 fit in a one-byte key, so Cost at tag 10 uses key 0x50 and RewardNum at tag
        /// 12 uses 0x60. A field added at tag 16 or higher would need a two-byte key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"Cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Cost
        {
            get { return _Cost; }
            set { _Cost = value; }
        }
        private int _RewardId;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"RewardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardId
        {
            get { return _RewardId; }
            set { _RewardId = value; }
        }
        private int _RewardNum;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"RewardNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum
        {
            get { return _RewardNum; }
            set { _RewardNum = value; }
        }
        /// <summary>
        /// Holds fields read from the stream whose tags this class does not declare. It stays null
        /// until the library asks for it with createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
  
        /// <summary>
        /// Explicit IExtensible implementation. Extensible.GetExtensionObject allocates into the
        /// ref field on demand, so a message that arrives with extra tags keeps them and writes
        /// them back out when it is serialized again.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  

    /// <summary>
    /// Has only repeated fields and no scalars, so an instance with all four lists empty serializes
    /// to zero bytes. Nothing in the class keeps the four lists the same length, so any match
    /// between positions in Numbers, Counts, Diamonds and MyCounts is left to whoever fills and
    /// reads them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_LOVER_REWARD_NUMBER")]
    [global::System.Serializable]
    public class PKS_ZC_LOVER_REWARD_NUMBER : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_LOVER_REWARD_NUMBER() {}
        
  
        /// <summary>
        /// The entries are strings, not ints, so each one is length-delimited under key 0x0A, which
        /// is (1 &lt;&lt; 3) | 2.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _Numbers = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(1, Name=@"Numbers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> Numbers
        {
            get { return _Numbers; }
        }
  
        /// <summary>
        /// Counts, Diamonds and MyCounts are unpacked int lists. Each element gets its own key
        /// byte, 0x10, 0x18 and 0x20 respectively.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _Counts = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name=@"Counts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> Counts
        {
            get { return _Counts; }
        }
  
        private readonly global::System.Collections.Generic.List<int> _Diamonds = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(3, Name=@"Diamonds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> Diamonds
        {
            get { return _Diamonds; }
        }
  
        private readonly global::System.Collections.Generic.List<int> _MyCounts = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(4, Name=@"MyCounts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> MyCounts
        {
            get { return _MyCounts; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  

    /// <summary>
    /// Carries two uid and name pairs in tags 1 to 4, all required. Both uids and both names are
    /// written even when a uid is 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_LOVER_NOTIFY_PARTIES")]
    [global::System.Serializable]
    public class PKS_ZC_LOVER_NOTIFY_PARTIES : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_LOVER_NOTIFY_PARTIES() {}
        
        private int _Uid1;
        /// <summary>
        /// Uid1 and Uid2 use TwosComplement, so a negative uid would cost ten bytes on the wire,
        /// while small positive ones cost one or two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Uid1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Uid1
        {
            get { return _Uid1; }
            set { _Uid1 = value; }
        }
        private string _Name1;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name1
        {
            get { return _Name1; }
            set { _Name1 = value; }
        }
        private int _Uid2;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Uid2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Uid2
        {
            get { return _Uid2; }
            set { _Uid2 = value; }
        }
        private string _Name2;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Name2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name2
        {
            get { return _Name2; }
            set { _Name2 = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  

    /// <summary>
    /// Four required fields: a uid, a name, the text in BulletScreen and a camp number. The two
    /// strings are length-delimited and the two ints are varints.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_LOVER_SEND_BULLET_SCREEN")]
    [global::System.Serializable]
    public class PKS_ZC_LOVER_SEND_BULLET_SCREEN : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_LOVER_SEND_BULLET_SCREEN() {}
        
        private int _Uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Uid
        {
            get { return _Uid; }
            set { _Uid = value; }
        }
        private string _Name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _BulletScreen;
        /// <summary>
        /// BulletScreen is written under key 0x1A, which is (3 &lt;&lt; 3) | 2. Its length prefix
        /// grows to two bytes once the UTF-8 text reaches 128 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"BulletScreen", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BulletScreen
        {
            get { return _BulletScreen; }
            set { _BulletScreen = value; }
        }
        private int _Camp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Camp
        {
            get { return _Camp; }
            set { _Camp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  

    /// <summary>
    /// Same shape as the bullet-screen message except that tag 3 holds the int SelectIndex instead
    /// of a string. The two are not interchangeable on the wire: tag 3 here is wire type 0 with key
    /// 0x18, while the bullet-screen message uses wire type 2 with key 0x1A.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_LOVER_SEND_FIREWORKS")]
    [global::System.Serializable]
    public class PKS_ZC_LOVER_SEND_FIREWORKS : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_LOVER_SEND_FIREWORKS() {}
        
        private int _Uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Uid
        {
            get { return _Uid; }
            set { _Uid = value; }
        }
        private string _Name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private int _SelectIndex;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"SelectIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SelectIndex
        {
            get { return _SelectIndex; }
            set { _SelectIndex = value; }
        }
        private int _Camp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Camp
        {
            get { return _Camp; }
            set { _Camp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  

    /// <summary>
    /// One entry in a grade's Natures list: an index, an id and a value, all required ints in tags
    /// 1 to 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_BAPTIZE_Nature")]
    [global::System.Serializable]
    public class PKS_ZC_BAPTIZE_Nature : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_BAPTIZE_Nature() {}
        
        private int _index;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private int _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _value;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int value
        {
            // Inside the setter of a property named value, the keyword value means the incoming
            // argument, not the property. This line stores the assigned number rather than reading
            // the property back.
            get { return _value; }
            set { _value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  

    /// <summary>
    /// Groups the nature entries for one grade. fullNatureCount is a separate required field, not
    /// derived from Natures.Count, and the class never checks the two against each other.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_BAPTIZE_NatureGrade")]
    [global::System.Serializable]
    public class PKS_ZC_BAPTIZE_NatureGrade : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_BAPTIZE_NatureGrade() {}
        
        private int _grade;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int grade
        {
            get { return _grade; }
            set { _grade = value; }
        }
        /// <summary>
        /// Each nature is written as a length-delimited sub-message under tag 2. On read, the
        /// serializer builds a new PKS_ZC_BAPTIZE_Nature for each entry and appends it to this
        /// list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PKS_ZC_BAPTIZE_Nature> _Natures = new global::System.Collections.Generic.List<PKS_ZC_BAPTIZE_Nature>();
        [global::ProtoBuf.ProtoMember(2, Name=@"Natures", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PKS_ZC_BAPTIZE_Nature> Natures
        {
            get { return _Natures; }
        }
  
        /// <summary>
        /// fullNatureCount uses tag 3 even though it is declared after the list, so its key byte is
        /// 0x18.
        /// </summary>
        private int _fullNatureCount;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"fullNatureCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fullNatureCount
        {
            get { return _fullNatureCount; }
            set { _fullNatureCount = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  

    /// <summary>
    /// A result code and the uid of the item it refers to, both required, in tags 1 and 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_EQUIP_BATPIZE")]
    [global::System.Serializable]
    public class PKS_ZC_EQUIP_BATPIZE : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_EQUIP_BATPIZE() {}
        
        private int _Result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
        private ulong _ItemUid;
        /// <summary>
        /// A ulong with TwosComplement is written as an unsigned varint. A uid of 1 takes one byte,
        /// and any value above long.MaxValue takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ItemUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong ItemUid
        {
            get { return _ItemUid; }
            set { _ItemUid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  

    /// <summary>
    /// Shares tags 1 and 2 with PKS_ZC_EQUIP_BATPIZE and adds the grade list at tag 3. A reader
    /// that decodes this payload as the plain message gets Result and ItemUid and keeps tag 3 in
    /// its extension object.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_EQUIP_BATPIZE_BATCH")]
    [global::System.Serializable]
    public class PKS_ZC_EQUIP_BATPIZE_BATCH : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_EQUIP_BATPIZE_BATCH() {}
        
        private int _Result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
        private ulong _ItemUid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ItemUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong ItemUid
        {
            get { return _ItemUid; }
            set { _ItemUid = value; }
        }
        /// <summary>
        /// Each grade is a sub-message, and each grade nests its own nature sub-messages. The
        /// result is three levels of length prefixes: batch, grade and nature.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PKS_ZC_BAPTIZE_NatureGrade> _BaptizeNatureLst = new global::System.Collections.Generic.List<PKS_ZC_BAPTIZE_NatureGrade>();
        [global::ProtoBuf.ProtoMember(3, Name=@"BaptizeNatureLst", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PKS_ZC_BAPTIZE_NatureGrade> BaptizeNatureLst
        {
            get { return _BaptizeNatureLst; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  

    /// <summary>
    /// Also shares tags 1 and 2 with the other baptize result messages. Here tag 3 is an int grade
    /// written as a varint, while the batch message uses tag 3 for a length-delimited list, so the
    /// two tag-3 encodings do not match.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_EQUIP_BATPIZE_CHOOSE")]
    [global::System.Serializable]
    public class PKS_ZC_EQUIP_BATPIZE_CHOOSE : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_EQUIP_BATPIZE_CHOOSE() {}
        
        private int _Result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
        private ulong _ItemUid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ItemUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong ItemUid
        {
            get { return _ItemUid; }
            set { _ItemUid = value; }
        }
        private int _grade;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int grade
        {
            get { return _grade; }
            set { _grade = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  

    /// <summary>
    /// Has a single field, and it uses tag 2 rather than tag 1. A peer must send the batch under
    /// key 0x12 for it to land in BaptizeBatch.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_EQUIP_BATPIZE_TEMP")]
    [global::System.Serializable]
    public class PKS_ZC_EQUIP_BATPIZE_TEMP : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_EQUIP_BATPIZE_TEMP() {}
        
        private PKS_ZC_EQUIP_BATPIZE_BATCH _BaptizeBatch;
        /// <summary>
        /// The nested batch is written as one length-delimited block. On read, the serializer
        /// creates the PKS_ZC_EQUIP_BATPIZE_BATCH instance itself, so callers do not need to assign
        /// one beforehand.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"BaptizeBatch", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_EQUIP_BATPIZE_BATCH BaptizeBatch
        {
            get { return _BaptizeBatch; }
            set { _BaptizeBatch = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  

    /// <summary>
    /// A required pair of ints, key at tag 1 and value at tag 2. A pair of 3 and 7 serializes to
    /// the four bytes 0x08 0x03 0x10 0x07.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_NATURE")]
    [global::System.Serializable]
    public class PKS_ZC_NATURE : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_NATURE() {}
        
        private int _key;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int key
        {
            get { return _key; }
            set { _key = value; }
        }
        private int _value;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  

    /// <summary>
    /// An instance id, a list of key and value pairs, and a result code. Only result is an enum,
    /// and it is declared inside this class.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_NATURELIST")]
    [global::System.Serializable]
    public class PKS_ZC_NATURELIST : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_NATURELIST() {}
        
        private int _InstanceId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"InstanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int InstanceId
        {
            get { return _InstanceId; }
            set { _InstanceId = value; }
        }
        /// <summary>
        /// The property name list is lowercase and differs from the field _list only by the
        /// underscore. It is created once and filled by appending on read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PKS_ZC_NATURE> _list = new global::System.Collections.Generic.List<PKS_ZC_NATURE>();
        [global::ProtoBuf.ProtoMember(2, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PKS_ZC_NATURE> list
        {
            get { return _list; }
        }
  
        /// <summary>
        /// The enum is written as the varint of its numeric value under key 0x18. Because the field
        /// is required and the enum default is 0, a new instance sends success unless result is
        /// set.
        /// </summary>
        private PKS_ZC_NATURELIST.Result _result;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_ZC_NATURELIST.Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
         /// <summary>
         /// The nested enum and the result property share a name apart from case, so
         /// PKS_ZC_NATURELIST.Result names the type and result names the member. It defines success
         /// as 0 and NoFieldObject as 1.
         /// </summary>
         [global::ProtoBuf.ProtoContract(Name=@"Result")]
            public enum Result
            {
                    
              [global::ProtoBuf.ProtoEnum(Name=@"success", Value=0)]
              success = 0,
                    
              [global::ProtoBuf.ProtoEnum(Name=@"NoFieldObject", Value=1)]
              NoFieldObject = 1
            }
        
    }

    /// <summary>
    /// instanceId is declared first but has tag 3, while key and value keep tags 1 and 2 as in
    /// PKS_ZC_NATURE. A PKS_ZC_NATURE reader can therefore decode this payload and keep tag 3 as an
    /// unknown field.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_OneNature")]
    [global::System.Serializable]
    public class PKS_ZC_OneNature : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_OneNature() {}
        
        private int _instanceId;
        /// <summary>
        /// Since tags, not declaration order, identify fields, moving this property in the class
        /// changes nothing on the wire, but changing the number 3 would.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"instanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int instanceId
        {
            get { return _instanceId; }
            set { _instanceId = value; }
        }
        private int _key;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int key
        {
            get { return _key; }
            set { _key = value; }
        }
        private int _value;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wraps a repeated tag-1 list of PKS_ZC_OneNature. An empty list serializes to zero bytes, and
    /// each element carries its own instanceId.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_OneNatureList")]
    [global::System.Serializable]
    public class PKS_ZC_OneNatureList : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_OneNatureList() {}
        
        private readonly global::System.Collections.Generic.List<PKS_ZC_OneNature> _list = new global::System.Collections.Generic.List<PKS_ZC_OneNature>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PKS_ZC_OneNature> list
        {
            get { return _list; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    
    /// <summary>
    /// A single required int. bossId 5 serializes to the two bytes 0x08 0x05, and bossId 0 is still
    /// sent as 0x08 0x00 because of IsRequired.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_BOSSWORNING")]
    [global::System.Serializable]
    public class PKS_ZC_BOSSWORNING : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_BOSSWORNING() {}
        
        private int _bossId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bossId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bossId
        {
            get { return _bossId; }
            set { _bossId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A wrapper whose only content is a repeated tag-1 list. Each element is written as a
    /// length-delimited sub-message by its own contract, and an empty collection produces an empty
    /// payload.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_ZIP_BUFFS")]
    [global::System.Serializable]
    public class PKS_ZC_ZIP_BUFFS : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_ZIP_BUFFS() {}
        /// <summary>
        /// Readonly and created with the instance, so collection is never null and deserialization
        /// appends into it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PKS_ZC_BUFFS> _collection = new global::System.Collections.Generic.List<PKS_ZC_BUFFS>();
        [global::ProtoBuf.ProtoMember(1, Name=@"collection", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PKS_ZC_BUFFS> collection
        {
            get { return _collection; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same wrapper shape as PKS_ZC_ZIP_BUFFS, with a different element type under tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_ZIP_CHARACTER_SKILL")]
    [global::System.Serializable]
    public class PKS_ZC_ZIP_CHARACTER_SKILL : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_ZIP_CHARACTER_SKILL() {}  
        private readonly global::System.Collections.Generic.List<PKS_ZC_CHARACTER_SKILL> _collection = new global::System.Collections.Generic.List<PKS_ZC_CHARACTER_SKILL>();
        [global::ProtoBuf.ProtoMember(1, Name=@"collection", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PKS_ZC_CHARACTER_SKILL> collection
        {
            get { return _collection; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same wrapper shape again. Only the element type of the tag-1 list differs from the two
    /// wrappers above.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_ZIP_CHARACTER_ATTACK")]
    [global::System.Serializable]
    public class PKS_ZC_ZIP_CHARACTER_ATTACK : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_ZIP_CHARACTER_ATTACK() {}  
        private readonly global::System.Collections.Generic.List<PKS_ZC_CHARACTER_ATTACK> _collection = new global::System.Collections.Generic.List<PKS_ZC_CHARACTER_ATTACK>();
        [global::ProtoBuf.ProtoMember(1, Name=@"collection", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PKS_ZC_CHARACTER_ATTACK> collection
        {
            get { return _collection; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A result code, an instance id, a repeated item list and a job id string in tags 1 to 4. The
    /// backing fields are declared before the properties and jobID comes after the extension
    /// method, but the tag numbers still fix the wire layout.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_PC_EQUIP_INFO")]
    [global::System.Serializable]
    public class PKS_ZC_PC_EQUIP_INFO : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_PC_EQUIP_INFO() {}      
        /// <summary>
        /// An enum field starts at its 0 member, so a freshly built instance reports SUCCESS until
        /// result is assigned.
        /// </summary>
        private PKS_ZC_PC_EQUIP_INFO.RESULT _result;
        private int _instance_id;
        private string _jobID;
        private readonly global::System.Collections.Generic.List<PKS_ZC_ITEM> _item_info = new global::System.Collections.Generic.List<PKS_ZC_ITEM>();

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_ZC_PC_EQUIP_INFO.RESULT result
        {
            get { return _result; }
            set { _result = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int instance_id
        {
            get { return _instance_id; }
            set { _instance_id = value; }
        }

        /// <summary>
        /// item_info is the only non-required field here. An empty list adds nothing for tag 3, and
        /// each item is a length-delimited sub-message under key 0x1A.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"item_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PKS_ZC_ITEM> item_info
        {
            get { return _item_info; }
        }
        private global::ProtoBuf.IExtension extensionObject;
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// jobID is a required string at tag 4 with key 0x22, written after item_info in tag order
        /// despite its place at the end of the class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"jobID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string jobID
        {
            get { return _jobID; }
            set { _jobID = value; }
        }
        /// <summary>
        /// The nested RESULT enum defines SUCCESS as 0 and FAILED_NOT_IN_MAP as 1. The result
        /// property encodes the value as a varint.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"RESULT")]
            public enum RESULT
            {
                    
              [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
              SUCCESS = 0,
                    
              [global::ProtoBuf.ProtoEnum(Name=@"FAILED_NOT_IN_MAP", Value=1)]
              FAILED_NOT_IN_MAP = 1
            }
        
    }

}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
