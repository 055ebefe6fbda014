/*
 * Defines the protobuf-net contracts for two messages. Each type maps its properties to numbered
 * protobuf fields through ProtoMember attributes, and protobuf-net reads and writes instances by
 * those numbers, not by the property names. MSG_TRANSFORM_PROP_CUR_TASK carries one character's
 * state: scalar fields, nested messages, and lists of the nested Property, Currency and
 * FamilyPractice types. PKS_ZC_GM_RESPONSE pairs a code and a RESULT value with four typed
 * parameter lists. Every class keeps an extension object so that fields it does not declare
 * survive a read followed by a write.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;

namespace Message.Server.Game.Protocol.ZC
{
    #region Messages
    /// <summary>
    /// Top-level contract whose fields are looked up by tag. Scalars marked IsRequired are written
    /// even when they hold their default value. The list properties have no setter; they are
    /// created with the instance and filled in place.
    /// </summary>
    [global::System.Serializable, pb::ProtoContract(Name = @"MSG_TRANSFORM_PROP_CUR_TASK")]
    public class MSG_TRANSFORM_PROP_CUR_TASK : pb::IExtensible
    {
        /// <summary>
        /// protobuf-net creates instances through this parameterless constructor when it reads a
        /// message, so it has to stay public and take no arguments.
        /// </summary>
        public MSG_TRANSFORM_PROP_CUR_TASK() {}
        
        private int _characterUid;
        /// <summary>
        /// Tag 1 uses TwosComplement, which is a plain varint. A negative value therefore takes ten
        /// bytes on the wire, because there is no zigzag step.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"characterUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int characterUid
        {
            get { return _characterUid; }
            set { _characterUid = value; }
        }
        /// <summary>
        /// The list is readonly and created once per instance. When a message is read, protobuf-net
        /// adds the decoded elements to this same list, so callers fill it with Add instead of
        /// assigning a new list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MSG_TRANSFORM_PROP_CUR_TASK.Property> _propertyList = new global::System.Collections.Generic.List<MSG_TRANSFORM_PROP_CUR_TASK.Property>();
        /// <summary>
        /// The field is not IsRequired, so an empty list writes nothing. Each element is written as
        /// a separate length-prefixed Property message under tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"propertyList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MSG_TRANSFORM_PROP_CUR_TASK.Property> propertyList
        {
            get { return _propertyList; }
        }
  
        private readonly global::System.Collections.Generic.List<MSG_TRANSFORM_PROP_CUR_TASK.Currency> _currencyList = new global::System.Collections.Generic.List<MSG_TRANSFORM_PROP_CUR_TASK.Currency>();
        [global::ProtoBuf.ProtoMember(3, Name=@"currencyList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MSG_TRANSFORM_PROP_CUR_TASK.Currency> currencyList
        {
            get { return _currencyList; }
        }
  
        private readonly global::System.Collections.Generic.List<int> _finishTasks = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// The attribute does not set IsPacked, so each int is written with its own tag-4 key and
        /// does not share one packed block.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"finishTasks", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> finishTasks
        {
            get { return _finishTasks; }
        }
  
        /// <summary>
        /// progressData and the other nested message fields (ShopList, Welfare) are encoded as
        /// length-prefixed embedded messages. The nested types' contracts decide what goes inside.
        /// </summary>
        private PKS_ZC_QUEST_LIST _progressData;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"progressData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_QUEST_LIST progressData
        {
            get { return _progressData; }
            set { _progressData = value; }
        }
        /// <summary>
        /// default(bool) sets the same value the field would have anyway. Because the field is
        /// IsRequired, false is still written on the wire.
        /// </summary>
        private bool _isFlying = default(bool);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"isFlying", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isFlying
        {
            get { return _isFlying; }
            set { _isFlying = value; }
        }
        /// <summary>
        /// Times in this class travel as plain strings, so the format is whatever the sender put
        /// in. Nothing here parses or checks them.
        /// </summary>
        private string _lastRefreshTime;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"lastRefreshTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string lastRefreshTime
        {
            get { return _lastRefreshTime; }
            set { _lastRefreshTime = value; }
        }
        private string _lastRecoverTime;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"lastRecoverTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string lastRecoverTime
        {
            get { return _lastRecoverTime; }
            set { _lastRecoverTime = value; }
        }
        private bool _GM = default(bool);
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"GM", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool GM
        {
            get { return _GM; }
            set { _GM = value; }
        }
        /// <summary>
        /// The email uid fields are single strings, not lists. Any grouping of several uids inside
        /// them is up to the code that builds and reads the string.
        /// </summary>
        private string _SystemEmailUids;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"SystemEmailUids", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string SystemEmailUids
        {
            get { return _SystemEmailUids; }
            set { _SystemEmailUids = value; }
        }
        private string _ArenaEmailUids;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"ArenaEmailUids", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ArenaEmailUids
        {
            get { return _ArenaEmailUids; }
            set { _ArenaEmailUids = value; }
        }
        private string _ArenaFirstmEmailUids;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"ArenaFirstmEmailUids", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ArenaFirstmEmailUids
        {
            get { return _ArenaFirstmEmailUids; }
            set { _ArenaFirstmEmailUids = value; }
        }
        private PKS_ZC_SHOP_LIST _ShopList;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"ShopList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_SHOP_LIST ShopList
        {
            get { return _ShopList; }
            set { _ShopList = value; }
        }
        private string _lastLoginTime;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"lastLoginTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string lastLoginTime
        {
            get { return _lastLoginTime; }
            set { _lastLoginTime = value; }
        }
        private string _channelName;
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"channelName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string channelName
        {
            get { return _channelName; }
            set { _channelName = value; }
        }
        private PKS_ZC_WELFARE _Welfare;
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"Welfare", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_WELFARE Welfare
        {
            get { return _Welfare; }
            set { _Welfare = value; }
        }
        private string _lastLevelUpTime;
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"lastLevelUpTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string lastLevelUpTime
        {
            get { return _lastLevelUpTime; }
            set { _lastLevelUpTime = value; }
        }
        /// <summary>
        /// accountUid sits at tag 18, next to accountName at 19. Renumbering either field breaks
        /// compatibility with peers that use the current numbers.
        /// </summary>
        private int _accountUid;
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"accountUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int accountUid
        {
            get { return _accountUid; }
            set { _accountUid = value; }
        }
        private string _accountName;
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"accountName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string accountName
        {
            get { return _accountName; }
            set { _accountName = value; }
        }
        private readonly global::System.Collections.Generic.List<MSG_TRANSFORM_PROP_CUR_TASK.FamilyPractice> _familyPracticeList = new global::System.Collections.Generic.List<MSG_TRANSFORM_PROP_CUR_TASK.FamilyPractice>();
        /// <summary>
        /// Each FamilyPractice entry is written under tag 20 as its own embedded message, holding
        /// an id and an exp value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, Name=@"familyPracticeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MSG_TRANSFORM_PROP_CUR_TASK.FamilyPractice> familyPracticeList
        {
            get { return _familyPracticeList; }
        }
  
        private int _fid;
        [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"fid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fid
        {
            get { return _fid; }
            set { _fid = value; }
        }
        private int _familyLevel;
        [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"familyLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int familyLevel
        {
            get { return _familyLevel; }
            set { _familyLevel = value; }
        }
        private int _familyTitle;
        [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"familyTitle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int familyTitle
        {
            get { return _familyTitle; }
            set { _familyTitle = value; }
        }
        private string _lastOfflineTime;
        [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"lastOfflineTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string lastOfflineTime
        {
            get { return _lastOfflineTime; }
            set { _lastOfflineTime = value; }
        }
        private string _SilenceTime;
        [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"SilenceTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string SilenceTime
        {
            get { return _SilenceTime; }
            set { _SilenceTime = value; }
        }
        private string _SilenceReason;
        [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"SilenceReason", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string SilenceReason
        {
            get { return _SilenceReason; }
            set { _SilenceReason = value; }
        }
        private string _GiftShopNewItems;
        [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"GiftShopNewItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string GiftShopNewItems
        {
            get { return _GiftShopNewItems; }
            set { _GiftShopNewItems = value; }
        }
        private string _GiftShopOldItems;
        [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"GiftShopOldItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string GiftShopOldItems
        {
            get { return _GiftShopOldItems; }
            set { _GiftShopOldItems = value; }
        }
        private string _facebookTime;
        [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"facebookTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string facebookTime
        {
            get { return _facebookTime; }
            set { _facebookTime = value; }
        }
        private string _SpecialEmailUids;
        [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"SpecialEmailUids", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string SpecialEmailUids
        {
            get { return _SpecialEmailUids; }
            set { _SpecialEmailUids = value; }
        }
        private int _Loverid = default(int);
        /// <summary>
        /// The tags jump from 30 to 40 here. Tags 31 to 33 and 36 to 39 are not used in this class,
        /// and any new field needs an unused tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(40, IsRequired = true, Name=@"Loverid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Loverid
        {
            get { return _Loverid; }
            set { _Loverid = value; }
        }
        private int _LoverUid = default(int);
        [global::ProtoBuf.ProtoMember(41, IsRequired = true, Name=@"LoverUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int LoverUid
        {
            get { return _LoverUid; }
            set { _LoverUid = value; }
        }
        private int _HappinessValue = default(int);
        [global::ProtoBuf.ProtoMember(42, IsRequired = true, Name=@"HappinessValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int HappinessValue
        {
            get { return _HappinessValue; }
            set { _HappinessValue = value; }
        }
        private string _WeddingTime;
        [global::ProtoBuf.ProtoMember(43, IsRequired = true, Name=@"WeddingTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string WeddingTime
        {
            get { return _WeddingTime; }
            set { _WeddingTime = value; }
        }
        private ulong _tenBaptizeEquipUid;
        /// <summary>
        /// Tag 34 is declared after tag 43. Declaration order does not matter to protobuf-net,
        /// which orders by tag. This ulong uses varint encoding, so values above long.MaxValue
        /// still fit.
        /// </summary>
        [global::ProtoBuf.ProtoMember(34, IsRequired = true, Name=@"tenBaptizeEquipUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong tenBaptizeEquipUid
        {
            get { return _tenBaptizeEquipUid; }
            set { _tenBaptizeEquipUid = value; }
        }
        /// <summary>
        /// Holds PKS_ZC_BAPTIZE_NatureGrade entries under tag 35, next to the equip uid at tag 34.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PKS_ZC_BAPTIZE_NatureGrade> _tenBaptizeList = new global::System.Collections.Generic.List<PKS_ZC_BAPTIZE_NatureGrade>();
        [global::ProtoBuf.ProtoMember(35, Name=@"tenBaptizeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PKS_ZC_BAPTIZE_NatureGrade> tenBaptizeList
        {
            get { return _tenBaptizeList; }
        }
  
        /// <summary>
        /// This field stays null until protobuf-net asks for it with createIfMissing set. It then
        /// holds the raw bytes of any fields in the data whose tags this class does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through IExtensible. The
        /// Extensible helper creates the store on demand and writes it back through the ref
        /// argument.
        /// </summary>
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    
        /// <summary>
        /// A key/value pair of strings. Both fields are IsRequired, so each pair written has both
        /// tag 1 and tag 2.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Property")]
        public class Property : pb::IExtensible
        {
            public Property() {}
            
            private string _key;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string key
            {
                get { return _key; }
                set { _key = value; }
            }
            private string _value;
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string value
            {
                get { return _value; }
                set { _value = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        
        }
        
        /// <summary>
        /// A pair of ints: tag 1 is id and tag 2 is value. Both use varint encoding, so a negative
        /// value costs ten bytes.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Currency")]
        public class Currency : pb::IExtensible
        {
            public Currency() {}
            
            private int _id;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            private int _value;
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int value
            {
                get { return _value; }
                set { _value = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        
        }
        
        /// <summary>
        /// Same shape as Currency, with exp in place of value. As a separate contract it can change
        /// without touching Currency.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FamilyPractice")]
        public class FamilyPractice : pb::IExtensible
        {
            public FamilyPractice() {}
            
            private int _id;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            private int _exp;
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int exp
            {
                get { return _exp; }
                set { _exp = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        
        }
        
    }
    
    /// <summary>
    /// Carries a code, a RESULT, and four parallel parameter lists, one per value type. Nothing
    /// here ties a list's position to a meaning, so sender and receiver must agree on the order of
    /// the values.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_GM_RESPONSE")]
    public class PKS_ZC_GM_RESPONSE : pb::IExtensible
    {
        public PKS_ZC_GM_RESPONSE() {}
        
        private int _gm_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gm_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gm_code
        {
            get { return _gm_code; }
            set { _gm_code = value; }
        }
        private PKS_ZC_GM_RESPONSE.RESULT _result;
        /// <summary>
        /// The enum goes on the wire as its underlying int under tag 2. Because the field is
        /// IsRequired, SUCCESS (0) is written too.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_ZC_GM_RESPONSE.RESULT result
        {
            get { return _result; }
            set { _result = value; }
        }
        private readonly global::System.Collections.Generic.List<int> _int_param = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// A repeated, unpacked int list with one tag-3 key per element. It is filled in place like
        /// the other getter-only lists.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"int_param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> int_param
        {
            get { return _int_param; }
        }
  
        private readonly global::System.Collections.Generic.List<float> _float_param = new global::System.Collections.Generic.List<float>();
        /// <summary>
        /// FixedSize writes each float as four fixed bytes under tag 4. Switching to another format
        /// would break compatibility with existing peers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"float_param", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public global::System.Collections.Generic.List<float> float_param
        {
            get { return _float_param; }
        }
  
        private readonly global::System.Collections.Generic.List<bool> _bool_param = new global::System.Collections.Generic.List<bool>();
        /// <summary>
        /// Each bool is written as a one-byte varint under its own tag-5 key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"bool_param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<bool> bool_param
        {
            get { return _bool_param; }
        }
  
        private readonly global::System.Collections.Generic.List<string> _string_param = new global::System.Collections.Generic.List<string>();
        /// <summary>
        /// Each string is a length-prefixed field under tag 6. The list can hold duplicates and
        /// keeps the order it was given.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name=@"string_param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> string_param
        {
            get { return _string_param; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    
		/// <summary>
		/// protobuf-net maps names to numbers through the ProtoEnum Value settings. Changing a
		/// number breaks compatibility with messages already exchanged.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"RESULT")]
		public enum RESULT
        {
            
            /// <summary>
            /// Value 0 is also what a new PKS_ZC_GM_RESPONSE holds before result is set, so an
            /// unset result reads as SUCCESS.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
            SUCCESS = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"ERROR1", Value=1)]
            ERROR1 = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"ERROR2", Value=2)]
            ERROR2 = 2
        }

    }
    #endregion

}

#endregion Designer generated code
