/*
 * Defines protobuf-net message contracts for level-up results, card equip, unequip, removal and
 * addition, item use and unravelling, shop listings, placed goods and card buy and sell replies.
 * Each class is a plain data holder, and the serializer reads and writes its properties by the
 * ProtoMember tag numbers, not by declaration order. Several messages nest shared contracts such
 * as character stats, nature lists and currency blocks, which are encoded as length-prefixed
 * sub-messages. Every class keeps an extension object so that fields with unknown tags survive a
 * read-then-write round trip. Every collection property is getter-only and is filled in place by
 * the serializer.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Message.Server.Game.Protocol.ZC
{
    /// <summary>
    /// Carries an instance id together with full info, stat, nature and currency blocks in one
    /// message; all five members are marked required, so the serializer always writes them, even
    /// when a number is zero.
    /// </summary>
    [Serializable, ProtoContract(Name = "PKS_ZC_LEVELUP")]
    public class PKS_ZC_LEVELUP : IExtensible
    {
        private int _instance_id;

        private PKS_ZC_CHARACTER_INFO _info;

        private PKS_ZC_CHARACTER_STAT _stat;

        private PKS_ZC_NATURELIST _nature;

        private PKS_ZC_Currencies _currencies;

        /// <summary>
        /// Holds fields whose tags this class does not declare, so a message read from a peer with
        /// more fields can be written back without losing them; it stays null until the serializer
        /// or a caller asks for it to be created.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Explicit IExtensible implementation used by protobuf-net; Extensible.GetExtensionObject
        /// creates the backing store only when createIfMissing is true and otherwise returns
        /// whatever is stored, which is null until something has been kept.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        /// <summary>
        /// TwosComplement writes the int as a plain varint: 300 takes two bytes, but a negative
        /// value such as -1 is sign-extended to 64 bits and takes ten bytes, so non-negative ids
        /// are the cheapest to send.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "instance_id", DataFormat = DataFormat.TwosComplement)]
        public int instance_id
        {
            get
            {
                return this._instance_id;
            }
            set
            {
                this._instance_id = value;
            }
        }
        /// <summary>
        /// DataFormat.Default on a contract type means the sub-message is written as a
        /// length-prefixed block under tag 2, and its own fields are encoded by that type's
        /// contract.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "info", DataFormat = DataFormat.Default)]
        public PKS_ZC_CHARACTER_INFO info
        {
            get
            {
                return this._info;
            }
            set
            {
                this._info = value;
            }
        }
        [ProtoMember(3, IsRequired = true, Name = "stat", DataFormat = DataFormat.Default)]
        public PKS_ZC_CHARACTER_STAT stat
        {
            get
            {
                return this._stat;
            }
            set
            {
                this._stat = value;
            }
        }
        /// <summary>
        /// Tag 5 is declared before tag 4; only the numbers matter on the wire, so reordering the
        /// properties is harmless, but changing a number breaks compatibility with peers that still
        /// use the old one.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = "nature", DataFormat = DataFormat.Default)]
        public PKS_ZC_NATURELIST nature
        {
            get
            {
                return this._nature;
            }
            set
            {
                this._nature = value;
            }
        }
        /// <summary>
        /// The currency and nature blocks reuse the same nested contracts as the card equip and
        /// unequip replies, where they sit under tags 8 and 7 instead of 4 and 5.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = "currencies", DataFormat = DataFormat.Default)]
        public PKS_ZC_Currencies currencies
        {
            get
            {
                return this._currencies;
            }
            set
            {
                this._currencies = value;
            }
        }
    }
    /// <summary>
    /// Carries only a simple-info block under tag 1, rather than the full info, stat, nature and
    /// currency set sent in PKS_ZC_LEVELUP.
    /// </summary>
    [Serializable, ProtoContract(Name = "PKS_ZC_LEVELUP_BROADCAST")]
    public class PKS_ZC_LEVELUP_BROADCAST : IExtensible
    {
        private PKS_ZC_CHAR_SIMPLE_INFO _info;

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = "info", DataFormat = DataFormat.Default)]
        public PKS_ZC_CHAR_SIMPLE_INFO info
        {
            get
            {
                return this._info;
            }
            set
            {
                this._info = value;
            }
        }
    }
    /// <summary>
    /// Reply for equipping a card: it names the card by a 64-bit uid and a slot index, reports an
    /// outcome code and resends stat, nature and currency blocks; all eight members are required,
    /// so every field is written on each send.
    /// </summary>
    [Serializable, ProtoContract(Name = "PKS_ZC_CARD_EQUIP")]
    public class PKS_ZC_CARD_EQUIP : IExtensible
    {
        /// <summary>
        /// Outcome codes travel as varints under tag 6; the ProtoEnum Value numbers are what peers
        /// compare, so existing codes must keep their numbers and any new code needs a new number.
        /// </summary>
        [ProtoContract(Name = "RESULT")]
        public enum RESULT
        {
            [ProtoEnum(Name = "SUCCESS", Value = 0)]
            SUCCESS,
            [ProtoEnum(Name = "FAILED_NOTENOUGH_COST", Value = 1)]
            FAILED_NOTENOUGH_COST,
            [ProtoEnum(Name = "FAILED_NOTFOUND_CARD", Value = 2)]
            FAILED_NOTFOUND_CARD
        }
        /// <summary>
        /// A ulong with TwosComplement is written as an unsigned varint, so the full 64-bit range
        /// fits: a uid of 1 takes one byte, while one at or above 2^63 takes ten.
        /// </summary>
        private ulong _card_uid;

        private int _equip_index;

        private PKS_ZC_CHARACTER_STAT _stat;

        private int _character_uid;

        private int _card_type_id;

        private PKS_ZC_NATURELIST _nature;

        private PKS_ZC_Currencies _currencies;

        /// <summary>
        /// The field starts at 0, which is SUCCESS; because result is required it is always
        /// written, so a reply built without setting it still reports success.
        /// </summary>
        private PKS_ZC_CARD_EQUIP.RESULT _result;

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = "card_uid", DataFormat = DataFormat.TwosComplement)]
        public ulong card_uid
        {
            get
            {
                return this._card_uid;
            }
            set
            {
                this._card_uid = value;
            }
        }
        [ProtoMember(2, IsRequired = true, Name = "equip_index", DataFormat = DataFormat.TwosComplement)]
        public int equip_index
        {
            get
            {
                return this._equip_index;
            }
            set
            {
                this._equip_index = value;
            }
        }
        [ProtoMember(3, IsRequired = true, Name = "stat", DataFormat = DataFormat.Default)]
        public PKS_ZC_CHARACTER_STAT stat
        {
            get
            {
                return this._stat;
            }
            set
            {
                this._stat = value;
            }
        }
        [ProtoMember(4, IsRequired = true, Name = "character_uid", DataFormat = DataFormat.TwosComplement)]
        public int character_uid
        {
            get
            {
                return this._character_uid;
            }
            set
            {
                this._character_uid = value;
            }
        }
        [ProtoMember(5, IsRequired = true, Name = "card_type_id", DataFormat = DataFormat.TwosComplement)]
        public int card_type_id
        {
            get
            {
                return this._card_type_id;
            }
            set
            {
                this._card_type_id = value;
            }
        }
        [ProtoMember(7, IsRequired = true, Name = "nature", DataFormat = DataFormat.Default)]
        public PKS_ZC_NATURELIST nature
        {
            get
            {
                return this._nature;
            }
            set
            {
                this._nature = value;
            }
        }
        [ProtoMember(8, IsRequired = true, Name = "currencies", DataFormat = DataFormat.Default)]
        public PKS_ZC_Currencies currencies
        {
            get
            {
                return this._currencies;
            }
            set
            {
                this._currencies = value;
            }
        }
        /// <summary>
        /// Result sits under tag 6, between card_type_id (5) and nature (7), even though it is
        /// declared last.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = "result", DataFormat = DataFormat.TwosComplement)]
        public PKS_ZC_CARD_EQUIP.RESULT result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }
    }
    /// <summary>
    /// Reply for unequipping, laid out tag for tag like PKS_ZC_CARD_EQUIP, with unequip_index in
    /// place of equip_index; code handling both can rely on matching tag numbers but not on
    /// matching enum values, since FAILED_NOTFOUND_CARD is 1 here and 2 in the equip reply.
    /// </summary>
    [Serializable, ProtoContract(Name = "PKS_ZC_CARD_UNEQUIP")]
    public class PKS_ZC_CARD_UNEQUIP : IExtensible
    {
        [ProtoContract(Name = "RESULT")]
        public enum RESULT
        {
            [ProtoEnum(Name = "SUCCESS", Value = 0)]
            SUCCESS,
            [ProtoEnum(Name = "FAILED_NOTFOUND_CARD", Value = 1)]
            FAILED_NOTFOUND_CARD
        }
        private ulong _card_uid;

        private int _unequip_index;

        private PKS_ZC_CHARACTER_STAT _stat;

        private int _character_uid;

        private int _card_type_id;

        private PKS_ZC_NATURELIST _nature;

        private PKS_ZC_Currencies _currencies;

        /// <summary>
        /// Starts at SUCCESS (0), as in the equip reply, and is always written because it is
        /// required.
        /// </summary>
        private PKS_ZC_CARD_UNEQUIP.RESULT _result;

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = "card_uid", DataFormat = DataFormat.TwosComplement)]
        public ulong card_uid
        {
            get
            {
                return this._card_uid;
            }
            set
            {
                this._card_uid = value;
            }
        }
        /// <summary>
        /// The index is a signed int sent as a varint; an index of 3 takes one byte, while a
        /// negative one would take ten.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "unequip_index", DataFormat = DataFormat.TwosComplement)]
        public int unequip_index
        {
            get
            {
                return this._unequip_index;
            }
            set
            {
                this._unequip_index = value;
            }
        }
        [ProtoMember(3, IsRequired = true, Name = "stat", DataFormat = DataFormat.Default)]
        public PKS_ZC_CHARACTER_STAT stat
        {
            get
            {
                return this._stat;
            }
            set
            {
                this._stat = value;
            }
        }
        [ProtoMember(4, IsRequired = true, Name = "character_uid", DataFormat = DataFormat.TwosComplement)]
        public int character_uid
        {
            get
            {
                return this._character_uid;
            }
            set
            {
                this._character_uid = value;
            }
        }
        [ProtoMember(5, IsRequired = true, Name = "card_type_id", DataFormat = DataFormat.TwosComplement)]
        public int card_type_id
        {
            get
            {
                return this._card_type_id;
            }
            set
            {
                this._card_type_id = value;
            }
        }
        [ProtoMember(7, IsRequired = true, Name = "nature", DataFormat = DataFormat.Default)]
        public PKS_ZC_NATURELIST nature
        {
            get
            {
                return this._nature;
            }
            set
            {
                this._nature = value;
            }
        }
        [ProtoMember(8, IsRequired = true, Name = "currencies", DataFormat = DataFormat.Default)]
        public PKS_ZC_Currencies currencies
        {
            get
            {
                return this._currencies;
            }
            set
            {
                this._currencies = value;
            }
        }
        [ProtoMember(6, IsRequired = true, Name = "result", DataFormat = DataFormat.TwosComplement)]
        public PKS_ZC_CARD_UNEQUIP.RESULT result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }
    }
    /// <summary>
    /// Lists card uids as a repeated field under tag 1; an empty list writes no bytes at all, and a
    /// receiver still sees an empty list rather than null because the field is initialised.
    /// </summary>
    [Serializable, ProtoContract(Name = "PKS_ZC_CARD_REMOVE")]
    public class PKS_ZC_CARD_REMOVE : IExtensible
    {
        private IExtension extensionObject;

        /// <summary>
        /// Readonly and created with the object, so the getter never returns null; the serializer
        /// adds decoded elements to this same list instead of replacing it.
        /// </summary>
        private readonly List<ulong> _card_uid_list = new List<ulong>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        /// <summary>
        /// A repeated member takes no IsRequired; since IsPacked is not set, each uid is written as
        /// its own tag-and-varint pair, so 3 uids give 3 separate entries.
        /// </summary>
        [ProtoMember(1, Name = "card_uid_list", DataFormat = DataFormat.TwosComplement)]
        public List<ulong> card_uid_list
        {
            get
            {
                return this._card_uid_list;
            }
        }
    }
    /// <summary>
    /// Reply for using an item: an outcome code, the item's type and instance ids, and two repeated
    /// int lists.
    /// </summary>
    [Serializable, ProtoContract(Name = "PKS_ZC_ITEM_USE")]
    public class PKS_ZC_ITEM_USE : IExtensible
    {
        /// <summary>
        /// Values 0 to 7 each fit in one varint byte under tag 1; the numbers, not the names, are
        /// what peers compare.
        /// </summary>
        [ProtoContract(Name = "RESULT")]
        public enum RESULT
        {
            [ProtoEnum(Name = "SUCCESS", Value = 0)]
            SUCCESS,
            [ProtoEnum(Name = "FAILED_CANNOTUSETHIS", Value = 1)]
            FAILED_CANNOTUSETHIS,
            [ProtoEnum(Name = "FAILED_NOTFOUND_ITEM", Value = 2)]
            FAILED_NOTFOUND_ITEM,
            [ProtoEnum(Name = "FAILED_OTHERERROR", Value = 3)]
            FAILED_OTHERERROR,
            [ProtoEnum(Name = "FAILED_INVENTORYISFULL", Value = 4)]
            FAILED_INVENTORYISFULL,
            [ProtoEnum(Name = "FAILED_LEVELLIMIT", Value = 5)]
            FAILED_LEVELLIMIT,
            [ProtoEnum(Name = "FAILED_UNLOCK_DIAMOND", Value = 6)]
            FAILED_UNLOCK_DIAMOND,
            [ProtoEnum(Name = "NEED_USE_DIAMOND", Value = 7)]
            NEED_USE_DIAMOND
        }
        private PKS_ZC_ITEM_USE.RESULT _Result;

        private int _TypeId;

        private int _InstanceId;

        private IExtension extensionObject;

        /// <summary>
        /// Ids and Nums are separate repeated fields under tags 2 and 3; the class does not check
        /// that their counts match, so any pairing of entries by position is left to the code that
        /// fills and reads them.
        /// </summary>
        private readonly List<int> _Ids = new List<int>();

        private readonly List<int> _Nums = new List<int>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = "Result", DataFormat = DataFormat.TwosComplement)]
        public PKS_ZC_ITEM_USE.RESULT Result
        {
            get
            {
                return this._Result;
            }
            set
            {
                this._Result = value;
            }
        }
        [ProtoMember(2, Name = "Ids", DataFormat = DataFormat.TwosComplement)]
        public List<int> Ids
        {
            get
            {
                return this._Ids;
            }
        }
        [ProtoMember(3, Name = "Nums", DataFormat = DataFormat.TwosComplement)]
        public List<int> Nums
        {
            get
            {
                return this._Nums;
            }
        }
        /// <summary>
        /// TypeId and InstanceId are required, so they are written even when they hold 0, for
        /// example when a reply leaves them unset.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = "TypeId", DataFormat = DataFormat.TwosComplement)]
        public int TypeId
        {
            get
            {
                return this._TypeId;
            }
            set
            {
                this._TypeId = value;
            }
        }
        [ProtoMember(5, IsRequired = true, Name = "InstanceId", DataFormat = DataFormat.TwosComplement)]
        public int InstanceId
        {
            get
            {
                return this._InstanceId;
            }
            set
            {
                this._InstanceId = value;
            }
        }
    }
    /// <summary>
    /// Reply for unravelling an item: an outcome code plus a type id and a count, all three
    /// required.
    /// </summary>
    [Serializable, ProtoContract(Name = "PKS_ZC_ITEM_UNRAVEL")]
    public class PKS_ZC_ITEM_UNRAVEL : IExtensible
    {
        [ProtoContract(Name = "RESULT")]
        public enum RESULT
        {
            [ProtoEnum(Name = "SUCCESS", Value = 0)]
            SUCCESS,
            [ProtoEnum(Name = "FAILED_CANNOTUNRAVELTHIS", Value = 1)]
            FAILED_CANNOTUNRAVELTHIS,
            [ProtoEnum(Name = "FAILED_NOTFOUND_ITEM", Value = 2)]
            FAILED_NOTFOUND_ITEM,
            [ProtoEnum(Name = "FAILED_INVENTORYISFULL", Value = 3)]
            FAILED_INVENTORYISFULL,
            [ProtoEnum(Name = "FAILED_ITEMISEQUIP", Value = 4)]
            FAILED_ITEMISEQUIP
        }
        /// <summary>
        /// Starts at SUCCESS (0) until set, and is always written.
        /// </summary>
        private PKS_ZC_ITEM_UNRAVEL.RESULT _result;

        private int _TypeId;

        private int _Num;

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = "result", DataFormat = DataFormat.TwosComplement)]
        public PKS_ZC_ITEM_UNRAVEL.RESULT result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }
        [ProtoMember(2, IsRequired = true, Name = "TypeId", DataFormat = DataFormat.TwosComplement)]
        public int TypeId
        {
            get
            {
                return this._TypeId;
            }
            set
            {
                this._TypeId = value;
            }
        }
        /// <summary>
        /// Num is a signed count sent as a varint: 5 takes one byte, while -5 would take ten.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "Num", DataFormat = DataFormat.TwosComplement)]
        public int Num
        {
            get
            {
                return this._Num;
            }
            set
            {
                this._Num = value;
            }
        }
    }
    /// <summary>
    /// Describes one placed object by instance id, name, 2D position, angle and a CAMPOWNER value;
    /// all six members are required.
    /// </summary>
    [Serializable, ProtoContract(Name = "PKS_ZC_GOODS_INFO")]
    public class PKS_ZC_GOODS_INFO : IExtensible
    {
        private int _InstanceId;

        /// <summary>
        /// Strings are written as length-prefixed UTF-8 bytes under their tag.
        /// </summary>
        private string _Name;

        private float _X;

        private float _Y;

        private int _Angle;

        private int _CAMPOWNER;

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = "InstanceId", DataFormat = DataFormat.TwosComplement)]
        public int InstanceId
        {
            get
            {
                return this._InstanceId;
            }
            set
            {
                this._InstanceId = value;
            }
        }
        [ProtoMember(2, IsRequired = true, Name = "Name", DataFormat = DataFormat.Default)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }
        /// <summary>
        /// FixedSize makes each float a 4-byte fixed32 value, so X and Y always cost four bytes
        /// plus the tag, whatever their magnitude.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "X", DataFormat = DataFormat.FixedSize)]
        public float X
        {
            get
            {
                return this._X;
            }
            set
            {
                this._X = value;
            }
        }
        [ProtoMember(4, IsRequired = true, Name = "Y", DataFormat = DataFormat.FixedSize)]
        public float Y
        {
            get
            {
                return this._Y;
            }
            set
            {
                this._Y = value;
            }
        }
        /// <summary>
        /// Angle is an int varint, unlike the fixed-size coordinates; 90 takes one byte and 359
        /// takes two.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = "Angle", DataFormat = DataFormat.TwosComplement)]
        public int Angle
        {
            get
            {
                return this._Angle;
            }
            set
            {
                this._Angle = value;
            }
        }
        /// <summary>
        /// CAMPOWNER is a plain int under tag 6; nothing in this class limits its range.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = "CAMPOWNER", DataFormat = DataFormat.TwosComplement)]
        public int CAMPOWNER
        {
            get
            {
                return this._CAMPOWNER;
            }
            set
            {
                this._CAMPOWNER = value;
            }
        }
    }
    /// <summary>
    /// Shop entry with an open level and a card id, both required ints under tags 1 and 2.
    /// </summary>
    [Serializable, ProtoContract(Name = "PKS_ZC_SHOP_CARD")]
    public class PKS_ZC_SHOP_CARD : IExtensible
    {
        private int _open_level;

        private int _card_id;

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = "open_level", DataFormat = DataFormat.TwosComplement)]
        public int open_level
        {
            get
            {
                return this._open_level;
            }
            set
            {
                this._open_level = value;
            }
        }
        [ProtoMember(2, IsRequired = true, Name = "card_id", DataFormat = DataFormat.TwosComplement)]
        public int card_id
        {
            get
            {
                return this._card_id;
            }
            set
            {
                this._card_id = value;
            }
        }
    }
    /// <summary>
    /// Has the same wire layout as PKS_ZC_SHOP_CARD, two required ints under tags 1 and 2, so bytes
    /// of one decode as the other without error and the receiver must know which message type it
    /// expects.
    /// </summary>
    [Serializable, ProtoContract(Name = "PKS_ZC_SHOP_ITEM")]
    public class PKS_ZC_SHOP_ITEM : IExtensible
    {
        private int _open_level;

        private int _item_type_id;

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = "open_level", DataFormat = DataFormat.TwosComplement)]
        public int open_level
        {
            get
            {
                return this._open_level;
            }
            set
            {
                this._open_level = value;
            }
        }
        [ProtoMember(2, IsRequired = true, Name = "item_type_id", DataFormat = DataFormat.TwosComplement)]
        public int item_type_id
        {
            get
            {
                return this._item_type_id;
            }
            set
            {
                this._item_type_id = value;
            }
        }
    }
    /// <summary>
    /// Shop listing: a required shop_type and a repeated list of PKS_ZC_SHOP_ITEM entries, each
    /// written as its own length-prefixed sub-message under tag 2.
    /// </summary>
    [Serializable, ProtoContract(Name = "PKS_ZC_OPEN_ITEM_SHOP")]
    public class PKS_ZC_OPEN_ITEM_SHOP : IExtensible
    {
        private int _shop_type;

        private IExtension extensionObject;

        private readonly List<PKS_ZC_SHOP_ITEM> _items_list = new List<PKS_ZC_SHOP_ITEM>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = "shop_type", DataFormat = DataFormat.TwosComplement)]
        public int shop_type
        {
            get
            {
                return this._shop_type;
            }
            set
            {
                this._shop_type = value;
            }
        }
        /// <summary>
        /// An empty list writes nothing, so a listing with no entries is just the shop_type field.
        /// </summary>
        [ProtoMember(2, Name = "items_list", DataFormat = DataFormat.Default)]
        public List<PKS_ZC_SHOP_ITEM> items_list
        {
            get
            {
                return this._items_list;
            }
        }
    }
    /// <summary>
    /// Wraps a list of PKS_ZC_ITEM under tag 1; PKS_ZC_ITEM_ADD has the identical layout, so the
    /// two differ only in which message type the receiver expects.
    /// </summary>
    [Serializable, ProtoContract(Name = "PKS_ZC_CARD_ADD")]
    public class PKS_ZC_CARD_ADD : IExtensible
    {
        private IExtension extensionObject;

        private readonly List<PKS_ZC_ITEM> _card_list = new List<PKS_ZC_ITEM>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        [ProtoMember(1, Name = "card_list", DataFormat = DataFormat.Default)]
        public List<PKS_ZC_ITEM> card_list
        {
            get
            {
                return this._card_list;
            }
        }
    }
    /// <summary>
    /// Same single repeated PKS_ZC_ITEM field under tag 1 as PKS_ZC_CARD_ADD.
    /// </summary>
    [Serializable, ProtoContract(Name = "PKS_ZC_ITEM_ADD")]
    public class PKS_ZC_ITEM_ADD : IExtensible
    {
        private IExtension extensionObject;

        private readonly List<PKS_ZC_ITEM> _items_list = new List<PKS_ZC_ITEM>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        [ProtoMember(1, Name = "items_list", DataFormat = DataFormat.Default)]
        public List<PKS_ZC_ITEM> items_list
        {
            get
            {
                return this._items_list;
            }
        }
    }
    /// <summary>
    /// Buy reply: outcome, card type id, count, shop id and two item lists, one for new entries and
    /// one for updated ones; tags 1 and 2 are not used by this contract.
    /// </summary>
    [Serializable, ProtoContract(Name = "PKS_CC_CARD_BUY")]
    public class PKS_CC_CARD_BUY : IExtensible
    {
        [ProtoContract(Name = "RESULT")]
        public enum RESULT
        {
            [ProtoEnum(Name = "SUCCESS", Value = 0)]
            SUCCESS,
            [ProtoEnum(Name = "FAILED_NOTENOUGH_GOLD", Value = 1)]
            FAILED_NOTENOUGH_GOLD,
            [ProtoEnum(Name = "FAILED_NOTFOUND_CARD", Value = 2)]
            FAILED_NOTFOUND_CARD,
            [ProtoEnum(Name = "FAILED_INVENTORY_FULL", Value = 3)]
            FAILED_INVENTORY_FULL,
            [ProtoEnum(Name = "FAILED_BUY_FULL", Value = 4)]
            FAILED_BUY_FULL,
            [ProtoEnum(Name = "FAILED_TIME_OUT", Value = 5)]
            FAILED_TIME_OUT
        }
        /// <summary>
        /// shopid takes tag 8 even though it is declared first.
        /// </summary>
        private int _shopid;

        /// <summary>
        /// Starts at SUCCESS (0); the failure codes run from 1 to 5.
        /// </summary>
        private PKS_CC_CARD_BUY.RESULT _result;

        private int _card_type_id;

        private int _num;

        private IExtension extensionObject;

        /// <summary>
        /// itemsadd (tag 6) and itemsupdate (tag 7) hold the same element type and are encoded the
        /// same way, so only the tag tells the receiver which list an entry belongs to.
        /// </summary>
        private readonly List<PKS_ZC_ITEM> _itemsadd = new List<PKS_ZC_ITEM>();

        private readonly List<PKS_ZC_ITEM> _itemsupdate = new List<PKS_ZC_ITEM>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        [ProtoMember(8, IsRequired = true, Name = "shopid", DataFormat = DataFormat.TwosComplement)]
        public int shopid
        {
            get
            {
                return this._shopid;
            }
            set
            {
                this._shopid = value;
            }
        }
        [ProtoMember(3, IsRequired = true, Name = "result", DataFormat = DataFormat.TwosComplement)]
        public PKS_CC_CARD_BUY.RESULT result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }
        [ProtoMember(4, IsRequired = true, Name = "card_type_id", DataFormat = DataFormat.TwosComplement)]
        public int card_type_id
        {
            get
            {
                return this._card_type_id;
            }
            set
            {
                this._card_type_id = value;
            }
        }
        [ProtoMember(5, IsRequired = true, Name = "num", DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get
            {
                return this._num;
            }
            set
            {
                this._num = value;
            }
        }
        [ProtoMember(6, Name = "itemsadd", DataFormat = DataFormat.Default)]
        public List<PKS_ZC_ITEM> itemsadd
        {
            get
            {
                return this._itemsadd;
            }
        }
        [ProtoMember(7, Name = "itemsupdate", DataFormat = DataFormat.Default)]
        public List<PKS_ZC_ITEM> itemsupdate
        {
            get
            {
                return this._itemsupdate;
            }
        }
    }
    /// <summary>
    /// Sell reply: the card's uid, the count sold, an outcome code, the remaining gold and a list
    /// of updated entries.
    /// </summary>
    [Serializable, ProtoContract(Name = "PKS_CC_CARD_SELL")]
    public class PKS_CC_CARD_SELL : IExtensible
    {
        [ProtoContract(Name = "RESULT")]
        public enum RESULT
        {
            [ProtoEnum(Name = "SUCCESS", Value = 0)]
            SUCCESS,
            [ProtoEnum(Name = "FAILED_NOHAVE_CARD", Value = 1)]
            FAILED_NOHAVE_CARD,
            [ProtoEnum(Name = "FAILED_EQUIPED_CARD", Value = 2)]
            FAILED_EQUIPED_CARD,
            [ProtoEnum(Name = "FAILED_TIMEOUT", Value = 3)]
            FAILED_TIMEOUT
        }
        /// <summary>
        /// Signed 32-bit here, so it holds values up to 2147483647, unlike the 64-bit card_uid in
        /// the equip and unequip replies.
        /// </summary>
        private int _card_uid;

        private int _sellnum;

        private PKS_CC_CARD_SELL.RESULT _result;

        /// <summary>
        /// left_gold is required, so it is written even when it holds 0.
        /// </summary>
        private int _left_gold;

        private IExtension extensionObject;

        private readonly List<PKS_ZC_ITEM> _update_card_list = new List<PKS_ZC_ITEM>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = "card_uid", DataFormat = DataFormat.TwosComplement)]
        public int card_uid
        {
            get
            {
                return this._card_uid;
            }
            set
            {
                this._card_uid = value;
            }
        }
        /// <summary>
        /// sellnum takes tag 5 and result tag 2; declaration order and tag order differ here, as
        /// elsewhere in these contracts.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = "sellnum", DataFormat = DataFormat.TwosComplement)]
        public int sellnum
        {
            get
            {
                return this._sellnum;
            }
            set
            {
                this._sellnum = value;
            }
        }
        [ProtoMember(2, IsRequired = true, Name = "result", DataFormat = DataFormat.TwosComplement)]
        public PKS_CC_CARD_SELL.RESULT result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }
        /// <summary>
        /// The only member without IsRequired; when no entries were updated it writes no bytes, and
        /// a receiver sees an empty list.
        /// </summary>
        [ProtoMember(3, Name = "update_card_list", DataFormat = DataFormat.Default)]
        public List<PKS_ZC_ITEM> update_card_list
        {
            get
            {
                return this._update_card_list;
            }
        }
        [ProtoMember(4, IsRequired = true, Name = "left_gold", DataFormat = DataFormat.TwosComplement)]
        public int left_gold
        {
            get
            {
                return this._left_gold;
            }
            set
            {
                this._left_gold = value;
            }
        }
    }
}
