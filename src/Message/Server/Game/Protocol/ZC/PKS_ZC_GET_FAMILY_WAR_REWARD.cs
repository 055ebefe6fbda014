/*
 * Pairs a two-value result code with an id and two required strings in tags 1 to 4. protobuf-net
 * writes all four on every send.
 */
namespace Message.Server.Game.Protocol.ZC {
    using System;
    using ProtoBuf;

    #region Messages
    [Serializable, ProtoContract(Name="PKS_ZC_GET_FAMILY_WAR_REWARD")]
    public class PKS_ZC_GET_FAMILY_WAR_REWARD : IExtensible {

        #region Extensible
        #region IExtensible
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
        #endregion

        #region Result
        /// <summary>
        /// Only SUCCESS (0) and ERROR (1) are defined for this reply.
        /// </summary>
        [ProtoContract(Name="RESULT")]
        public enum RESULT {
            
            [ProtoEnum(Name="SUCCESS", Value=0)]
            SUCCESS = 0,
            
            [ProtoEnum(Name="ERROR", Value=1)]
            ERROR = 1
        }
        private PKS_ZC_GET_FAMILY_WAR_REWARD.RESULT _Result;
        /// <summary>
        /// A new instance starts at SUCCESS (0), so a reply built without setting Result reports
        /// success. Because the field is required, it is always written.
        /// </summary>
        [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="Result")]
        public PKS_ZC_GET_FAMILY_WAR_REWARD.RESULT Result {
            get { return _Result; }
            set { _Result = value; }
        }
        #endregion

        #region uid
        private int _uid;
        [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="uid")]
        public int uid {
            get { return _uid; }
            set { _uid = value; }
        }
        #endregion

        #region FamilyWar
        private string _FamilyWar;
        /// <summary>
        /// FamilyWar and Guide are free-form strings, and nothing here constrains their content. As
        /// required fields, an empty string is still encoded with length zero.
        /// </summary>
        [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default, Name="FamilyWar")]
        public string FamilyWar {
            get { return _FamilyWar; }
            set { _FamilyWar = value; }
        }
        #endregion

        #region Guide
        private string _Guide;
        /// <summary>
        /// Guide is tag 4, written after FamilyWar in tag order.
        /// </summary>
        [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default, Name="Guide")]
        public string Guide {
            get { return _Guide; }
            set { _Guide = value; }
        }
        #endregion
    }
    #endregion
}
