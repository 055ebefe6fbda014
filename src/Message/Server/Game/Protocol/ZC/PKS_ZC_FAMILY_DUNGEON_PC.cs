/*
 * Describes one participant as a flat record of required fields: an id, two strings and a set of
 * integers, each bound to a fixed protobuf tag. The tags run 1, 2, 3, 5, 6, 7 and then 10 to 15,
 * leaving out 4, 8 and 9. Only the numbers matter on the wire, so the gaps do not affect decoding,
 * but an existing number must not be changed or given a new meaning. The type appears as Info
 * inside PKS_ZC_FAMILY_DUNGEON_LEAVE_REWARD.
 */
namespace Message.Server.Game.Protocol.ZC {
    using System;
    using ProtoBuf;

    #region Messages
    [Serializable, ProtoContract(Name="PKS_ZC_FAMILY_DUNGEON_PC")]
    public class PKS_ZC_FAMILY_DUNGEON_PC : IExtensible {

        #region Extensible
        #region IExtensible
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
        #endregion

        #region uid
        private int _uid;
        /// <summary>
        /// uid is a varint int written even when 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="uid")]
        public int uid {
            get { return _uid; }
            set { _uid = value; }
        }
        #endregion

        #region name
        private string _name;
        /// <summary>
        /// Strings use DataFormat.Default, a length-prefixed UTF-8 value. Because the field is
        /// required, an empty name is still written with length zero.
        /// </summary>
        [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default, Name="name")]
        public string name {
            get { return _name; }
            set { _name = value; }
        }
        #endregion

        #region jobId
        private string _jobId;
        /// <summary>
        /// jobId travels as a string rather than an integer like the other fields, so both sides
        /// must agree on its text form.
        /// </summary>
        [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default, Name="jobId")]
        public string jobId {
            get { return _jobId; }
            set { _jobId = value; }
        }
        #endregion

        #region level
        private int _level;
        /// <summary>
        /// Tag 5 follows tag 3 directly. A message that carries tag 4 has that value routed to the
        /// extension object instead of to a property.
        /// </summary>
        [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="level")]
        public int level {
            get { return _level; }
            set { _level = value; }
        }
        #endregion

        #region prestige
        private int _prestige;
        [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="prestige")]
        public int prestige {
            get { return _prestige; }
            set { _prestige = value; }
        }
        #endregion

        #region camp
        private int _camp;
        /// <summary>
        /// camp is a plain varint int. Nothing here limits its range.
        /// </summary>
        [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="camp")]
        public int camp {
            get { return _camp; }
            set { _camp = value; }
        }
        #endregion

        #region dummyBLWeapon
        private int _dummyBLWeapon;
        /// <summary>
        /// The five dummy fields take consecutive tags 10 to 14. Each is a varint int, written even
        /// when zero.
        /// </summary>
        [ProtoMember(10, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="dummyBLWeapon")]
        public int dummyBLWeapon {
            get { return _dummyBLWeapon; }
            set { _dummyBLWeapon = value; }
        }
        #endregion

        #region dummyHeadTop
        private int _dummyHeadTop;
        [ProtoMember(11, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="dummyHeadTop")]
        public int dummyHeadTop {
            get { return _dummyHeadTop; }
            set { _dummyHeadTop = value; }
        }
        #endregion

        #region dummyHeadMiddle
        private int _dummyHeadMiddle;
        [ProtoMember(12, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="dummyHeadMiddle")]
        public int dummyHeadMiddle {
            get { return _dummyHeadMiddle; }
            set { _dummyHeadMiddle = value; }
        }
        #endregion

        #region dummyMount
        private int _dummyMount;
        [ProtoMember(13, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="dummyMount")]
        public int dummyMount {
            get { return _dummyMount; }
            set { _dummyMount = value; }
        }
        #endregion

        #region dummyRoot
        private int _dummyRoot;
        [ProtoMember(14, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="dummyRoot")]
        public int dummyRoot {
            get { return _dummyRoot; }
            set { _dummyRoot = value; }
        }
        #endregion

        #region Damage
        private int _Damage;
        /// <summary>
        /// Damage is 32-bit here, unlike the 64-bit AccumulateDamage in the leave message, so
        /// values must stay within 2,147,483,647.
        /// </summary>
        [ProtoMember(15, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="Damage")]
        public int Damage {
            get { return _Damage; }
            set { _Damage = value; }
        }
        #endregion
    }
    #endregion
}
