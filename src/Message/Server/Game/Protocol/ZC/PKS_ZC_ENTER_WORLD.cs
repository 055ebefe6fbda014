/*
 * Defines the protobuf-net message that reports the outcome of entering the world for one
 * character. It carries a required result code, the character uid, repeated lists of quests,
 * items, mail items and skills, two strings, an int and a nested mount-strengthen message. The
 * lists are filled in place on deserialization, and the scalar fields are written on every
 * serialization even at their defaults. The nested RESULT enum gives the codes the result field
 * can carry.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Message.Server.Game.Protocol.ZC
{
    [Serializable, ProtoContract(Name = @"PKS_ZC_ENTER_WORLD")]
    public class PKS_ZC_ENTER_WORLD : ProtoBuf.IExtensible
    {
        public PKS_ZC_ENTER_WORLD() { }

        private int _character_uid;

        [ProtoMember(1, IsRequired = true, Name = @"character_uid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int character_uid
        {
            get { return _character_uid; }
            set { _character_uid = value; }
        }

        private readonly List<PKS_ZC_QUEST> _quest_list = new List<PKS_ZC_QUEST>();

        /// <summary>
        /// Each quest is a separate length-delimited record under tag 2; an empty list writes no
        /// bytes.
        /// </summary>
        [ProtoMember(2, Name = @"quest_list", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PKS_ZC_QUEST> quest_list
        {
            get { return _quest_list; }
        }

        private readonly List<PKS_ZC_ITEM> _items_list = new List<PKS_ZC_ITEM>();

        [ProtoMember(3, Name = @"items_list", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PKS_ZC_ITEM> items_list
        {
            get { return _items_list; }
        }

        private RESULT _result;

        /// <summary>
        /// The enum is sent as its numeric value in a varint. SUCCESS = 0 is still written because
        /// the field is required, giving the two bytes 0x20 0x00, where 0x20 = (4&lt;&lt;3)|0.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"result", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public RESULT result
        {
            get { return _result; }
            set { _result = value; }
        }

        private readonly List<PKS_ZC_EMAILITEM> _EmailItems = new List<PKS_ZC_EMAILITEM>();

        [ProtoMember(5, Name = @"EmailItems", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PKS_ZC_EMAILITEM> EmailItems
        {
            get { return _EmailItems; }
        }

        private readonly List<PKS_ZC_SKILL_EW> _Skill = new List<PKS_ZC_SKILL_EW>();

        [ProtoMember(6, Name = @"Skill", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PKS_ZC_SKILL_EW> Skill
        {
            get { return _Skill; }
        }

        private int _challangeHasNew;

        [ProtoMember(7, IsRequired = true, Name = @"challangeHasNew", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int challangeHasNew
        {
            get { return _challangeHasNew; }
            set { _challangeHasNew = value; }
        }

        private string _freezeReason;

        /// <summary>
        /// freezeReason is a required string written under tag 8 with its own byte count, whatever
        /// the value of result. Pairing it with FREEZE is left to the code on each side.
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name = @"freezeReason", DataFormat = ProtoBuf.DataFormat.Default)]
        public string freezeReason
        {
            get { return _freezeReason; }
            set { _freezeReason = value; }
        }

        private string _GiftShopNewItems;

        [ProtoMember(9, IsRequired = true, Name = @"GiftShopNewItems", DataFormat = ProtoBuf.DataFormat.Default)]
        public string GiftShopNewItems
        {
            get { return _GiftShopNewItems; }
            set { _GiftShopNewItems = value; }
        }

        private PKS_ZC_PET_MOUNTS_STRENGTHEN _MountStrengthen;

        [ProtoMember(10, IsRequired = true, Name = @"MountStrengthen", DataFormat = ProtoBuf.DataFormat.Default)]
        public PKS_ZC_PET_MOUNTS_STRENGTHEN MountStrengthen
        {
            get { return _MountStrengthen; }
            set { _MountStrengthen = value; }
        }

        /// <summary>
        /// Wire numbers come from each ProtoEnum Value, which here match the C# values 0 to 3.
        /// SUCCESS is the zero default that a new instance starts with.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"RESULT")]
        public enum RESULT
        {

            [global::ProtoBuf.ProtoEnum(Name = @"SUCCESS", Value = 0)]
            SUCCESS = 0,

            [global::ProtoBuf.ProtoEnum(Name = @"FAIL_NO_CHARACTER", Value = 1)]
            FAIL_NO_CHARACTER = 1,

            [global::ProtoBuf.ProtoEnum(Name = @"FAIL_NO_ZONE", Value = 2)]
            FAIL_NO_ZONE = 2,

            [global::ProtoBuf.ProtoEnum(Name = @"FREEZE", Value = 3)]
            FREEZE = 3
        }

        /// <summary>
        /// Keeps fields with undeclared numbers so they are written back out when the message is
        /// re-serialized.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
