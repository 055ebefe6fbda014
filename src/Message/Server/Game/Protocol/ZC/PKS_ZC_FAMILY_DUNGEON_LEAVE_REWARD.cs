/*
 * Groups seven required fields, tags 1 to 7, into one message: five integers, a flag and a nested
 * PKS_ZC_FAMILY_DUNGEON_PC record. Scalars use varint encoding. The nested record is written as a
 * length-delimited sub-message.
 */
namespace Message.Server.Game.Protocol.ZC {
    using System;
    using ProtoBuf;

    #region Messages
    [Serializable, ProtoContract(Name="PKS_ZC_FAMILY_DUNGEON_LEAVE_REWARD")]
    public class PKS_ZC_FAMILY_DUNGEON_LEAVE_REWARD : IExtensible {

        #region Extensible
        #region IExtensible
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
        #endregion

        #region PcUid
        private int _PcUid;
        /// <summary>
        /// TwosComplement on an int means plain varint encoding. Small non-negative values take one
        /// or two bytes, while any negative value sign-extends to ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="PcUid")]
        public int PcUid {
            get { return _PcUid; }
            set { _PcUid = value; }
        }
        #endregion

        #region DeadCount
        private int _DeadCount;
        [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="DeadCount")]
        public int DeadCount {
            get { return _DeadCount; }
            set { _DeadCount = value; }
        }
        #endregion

        #region Damage
        private int _Damage;
        [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="Damage")]
        public int Damage {
            get { return _Damage; }
            set { _Damage = value; }
        }
        #endregion

        #region AccumulateDamage
        private ulong _AccumulateDamage;
        /// <summary>
        /// AccumulateDamage is the only 64-bit field here, so totals beyond int range fit. For
        /// example, 3,000,000,000 is kept whole here but would not fit in Damage.
        /// </summary>
        [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="AccumulateDamage")]
        public ulong AccumulateDamage {
            get { return _AccumulateDamage; }
            set { _AccumulateDamage = value; }
        }
        #endregion

        #region DamageRank
        private int _DamageRank;
        [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="DamageRank")]
        public int DamageRank {
            get { return _DamageRank; }
            set { _DamageRank = value; }
        }
        #endregion

        #region IsBreak
        private bool _IsBreak;
        /// <summary>
        /// A bool goes out as varint 0 or 1. Because the field is required, false is still written.
        /// </summary>
        [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.Default, Name="IsBreak")]
        public bool IsBreak {
            get { return _IsBreak; }
            set { _IsBreak = value; }
        }
        #endregion

        #region Info
        private PKS_ZC_FAMILY_DUNGEON_PC _Info;
        /// <summary>
        /// The setter stores the reference it is given, so later edits to that record before
        /// serialization appear in the output.
        /// </summary>
        [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.Default, Name="Info")]
        public PKS_ZC_FAMILY_DUNGEON_PC Info {
            get { return _Info; }
            set { _Info = value; }
        }
        #endregion
    }
    #endregion
}
