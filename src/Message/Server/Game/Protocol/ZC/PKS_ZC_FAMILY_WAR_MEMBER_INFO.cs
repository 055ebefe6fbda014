/*
 * Describes one member with required fields at tags 1, 2, 6, 7 and 9. Tags 3 to 5 and 8 are not
 * declared, so values a peer sends under them go to the extension object rather than to
 * properties.
 */
namespace Message.Server.Game.Protocol.ZC {
    using System;
    using ProtoBuf;

    #region Messages
    [Serializable, ProtoContract(Name="PKS_ZC_FAMILY_WAR_MEMBER_INFO")]
    public class PKS_ZC_FAMILY_WAR_MEMBER_INFO : IExtensible {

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
        [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="uid")]
        public int uid {
            get { return _uid; }
            set { _uid = value; }
        }
        #endregion

        #region name
        private string _name;
        [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default, Name="name")]
        public string name {
            get { return _name; }
            set { _name = value; }
        }
        #endregion

        #region lastLoginTime
        private string _lastLoginTime;
        /// <summary>
        /// lastLoginTime is carried as a string, not a numeric timestamp. Its format is whatever
        /// the sender writes, and the receiver must parse it.
        /// </summary>
        [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.Default, Name="lastLoginTime")]
        public string lastLoginTime {
            get { return _lastLoginTime; }
            set { _lastLoginTime = value; }
        }
        #endregion

        #region isOnline
        private bool _isOnline;
        /// <summary>
        /// isOnline is required, so offline members still carry an explicit false.
        /// </summary>
        [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.Default, Name="isOnline")]
        public bool isOnline {
            get { return _isOnline; }
            set { _isOnline = value; }
        }
        #endregion

        #region power
        private int _power;
        /// <summary>
        /// power is a varint int. A negative value would take ten bytes on the wire.
        /// </summary>
        [ProtoMember(9, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="power")]
        public int power {
            get { return _power; }
            set { _power = value; }
        }
        #endregion
    }
    #endregion
}
