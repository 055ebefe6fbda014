/*
 * Answers with a result code in tag 1 and an id in tag 2. Both are required and always encoded.
 */
namespace Message.Server.Game.Protocol.ZC {
    using System;
    using ProtoBuf;

    #region Messages
    [Serializable, ProtoContract(Name="PKS_ZC_SAVE_FAMILY_WAR_MEMBER")]
    public class PKS_ZC_SAVE_FAMILY_WAR_MEMBER : IExtensible {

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
        /// ERROR (1) is the only failure value.
        /// </summary>
        [ProtoContract(Name="RESULT")]
        public enum RESULT {
            
            [ProtoEnum(Name="SUCCESS", Value=0)]
            SUCCESS = 0,
            
            [ProtoEnum(Name="ERROR", Value=1)]
            ERROR = 1
        }
        private PKS_ZC_SAVE_FAMILY_WAR_MEMBER.RESULT _Result;
        /// <summary>
        /// A new instance holds SUCCESS (0) until Result is set.
        /// </summary>
        [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="Result")]
        public PKS_ZC_SAVE_FAMILY_WAR_MEMBER.RESULT Result {
            get { return _Result; }
            set { _Result = value; }
        }
        #endregion

        #region uid
        private int _uid;
        /// <summary>
        /// uid is a varint int sent even when 0.
        /// </summary>
        [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="uid")]
        public int uid {
            get { return _uid; }
            set { _uid = value; }
        }
        #endregion
    }
    #endregion
}
