/*
 * Defines protobuf-net message contracts for pet purchase and hatch outcomes, a character's two
 * monster card lists, and character online and offline notices, with no logic beyond field
 * storage. Each class writes its members under the fixed field numbers in its ProtoMember
 * attributes and nests its result codes as an enum where it has one. Each class also keeps fields
 * it does not declare in an extension object, so they survive a decode and re-encode. PetBuy and
 * PetHatch share one layout, a result code in field 1 and a pet info message in field 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Message.Server.Game.Protocol.ZC
{
    [Serializable, ProtoContract(Name = "PKS_ZC_PetBuy")]
    public class PKS_ZC_PetBuy : IExtensible
    {


        private PKS_ZC_PetBuy.RESULT _result;
        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it holds SUCCESS, the default
        /// 0, and TwosComplement sends the enum as a plain varint; for example NOT_ENOUGH_GOLD
        /// encodes as tag byte 0x08 (field 1, varint) followed by 0x04.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "result", DataFormat = DataFormat.TwosComplement)]
        public PKS_ZC_PetBuy.RESULT result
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

        private PKS_ZC_PET_INFO _pet_info;
        /// <summary>
        /// The pet info travels as a length-delimited embedded message under field 2, so its bytes
        /// start with tag 0x12 and then a length prefix.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "pet_info", DataFormat = DataFormat.Default)]
        public PKS_ZC_PET_INFO pet_info
        {
            get
            {
                return this._pet_info;
            }
            set
            {
                this._pet_info = value;
            }
        }


        [ProtoContract(Name = "RESULT")]
        public enum RESULT
        {

            /// <summary>
            /// Each ProtoEnum Value fixes the wire number and equals the member's position in
            /// declaration order, so the C# integer and the wire number agree; renumbering either
            /// side breaks decoding against peers that keep the old numbers.
            /// </summary>
            [ProtoEnum(Name = "SUCCESS", Value = 0)]
            SUCCESS,
            [ProtoEnum(Name = "NOT_ENOUGH_VIRTUE", Value = 1)]
            NOT_ENOUGH_VIRTUE,
            [ProtoEnum(Name = "NOT_ENOUGH_ROLE_LV", Value = 2)]
            NOT_ENOUGH_ROLE_LV,
            [ProtoEnum(Name = "NOT_ENOUGH_MATERIAL", Value = 3)]
            NOT_ENOUGH_MATERIAL,
            [ProtoEnum(Name = "NOT_ENOUGH_GOLD", Value = 4)]
            NOT_ENOUGH_GOLD,
            [ProtoEnum(Name = "FAIL_UNKNOWN", Value = 5)]
            FAIL_UNKNOWN
        }
        #region IExtensible
        private IExtension extensionObject;
        /// <summary>
        /// protobuf-net calls this to store fields whose numbers this contract does not declare;
        /// Extensible.GetExtensionObject creates the backing object only when createIfMissing is
        /// true, so a message with no unknown fields leaves it null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        #endregion
    }

    [Serializable, ProtoContract(Name = "PKS_ZC_PetHatch")]
    public class PKS_ZC_PetHatch : IExtensible
    {


        private PKS_ZC_PetHatch.RESULT _result;
        [ProtoMember(1, IsRequired = true, Name = "result", DataFormat = DataFormat.TwosComplement)]
        public PKS_ZC_PetHatch.RESULT result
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

        private PKS_ZC_PET_INFO _pet_info;
        [ProtoMember(2, IsRequired = true, Name = "pet_info", DataFormat = DataFormat.Default)]
        public PKS_ZC_PET_INFO pet_info
        {
            get
            {
                return this._pet_info;
            }
            set
            {
                this._pet_info = value;
            }
        }


        [ProtoContract(Name = "RESULT")]
        public enum RESULT
        {

            /// <summary>
            /// Hatch codes reuse names from the purchase codes but not their numbers:
            /// NOT_ENOUGH_MATERIAL is 1 here and 3 in PKS_ZC_PetBuy, and FAIL_UNKNOWN is 2 here and
            /// 5 there.
            /// </summary>
            [ProtoEnum(Name = "SUCCESS", Value = 0)]
            SUCCESS,
            [ProtoEnum(Name = "NOT_ENOUGH_MATERIAL", Value = 1)]
            NOT_ENOUGH_MATERIAL,
            [ProtoEnum(Name = "FAIL_UNKNOWN", Value = 2)]
            FAIL_UNKNOWN
        }
        #region IExtensible
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        #endregion
    }

    [Serializable, ProtoContract(Name = "PKS_ZC_MONSTERCARD_INFO")]
    public class PKS_ZC_MONSTERCARD_INFO : IExtensible
    {

        /// <summary>
        /// The list is readonly with no setter, so protobuf-net fills it by adding decoded items;
        /// an empty list writes nothing for field 1, and decoding into an instance that already
        /// holds cards appends rather than replaces.
        /// </summary>
        private readonly List<PKS_ZC_MONSTERCARD_ITEM> _CardList = new List<PKS_ZC_MONSTERCARD_ITEM>();
        [ProtoMember(1, Name = "CardList", DataFormat = DataFormat.Default)]
        public List<PKS_ZC_MONSTERCARD_ITEM> CardList
        {
            get
            {
                return this._CardList;
            }
        }

        private readonly List<PKS_ZC_MONSTERCARD_ITEM> _EquipList = new List<PKS_ZC_MONSTERCARD_ITEM>();
        [ProtoMember(2, Name = "EquipList", DataFormat = DataFormat.Default)]
        public List<PKS_ZC_MONSTERCARD_ITEM> EquipList
        {
            get
            {
                return this._EquipList;
            }
        }

        /// <summary>
        /// Being required, characterUid is written even when it is zero.
        /// </summary>
        private int _characterUid;
        [ProtoMember(3, IsRequired = true, Name = "characterUid", DataFormat = DataFormat.TwosComplement)]
        public int characterUid
        {
            get
            {
                return this._characterUid;
            }
            set
            {
                this._characterUid = value;
            }
        }
        #region IExtensible
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        #endregion
    }


    [Serializable, ProtoContract(Name = "PKS_ZC_PC_ONLINE")]
    public class PKS_ZC_PC_ONLINE : IExtensible
    {


        /// <summary>
        /// A uid of 300 encodes as 0x08 0xAC 0x02; a negative uid under TwosComplement takes ten
        /// bytes, because the varint is sign-extended to 64 bits.
        /// </summary>
        private int _character_uid;
        [ProtoMember(1, IsRequired = true, Name = "character_uid", DataFormat = DataFormat.TwosComplement)]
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
        #region IExtensible
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        #endregion
    }


    [Serializable, ProtoContract(Name = "PKS_ZC_PC_OFFLINE")]
    public class PKS_ZC_PC_OFFLINE : IExtensible
    {


        /// <summary>
        /// This layout matches PKS_ZC_PC_ONLINE exactly, so both messages produce the same bytes
        /// for the same uid and only the message type the receiver expects tells them apart.
        /// </summary>
        private int _character_uid;
        [ProtoMember(1, IsRequired = true, Name = "character_uid", DataFormat = DataFormat.TwosComplement)]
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
        #region IExtensible
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        #endregion
    }
}
