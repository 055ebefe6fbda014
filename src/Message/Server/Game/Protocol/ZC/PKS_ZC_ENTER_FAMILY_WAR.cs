/*
 * Holds one result code for entering a family war, using the same five values as the dungeon reply
 * in protobuf field 1. Unknown incoming tags are kept in the extension object so they survive a
 * decode and re-encode.
 */
namespace Message.Server.Game.Protocol.ZC {
    using System;
    using ProtoBuf;

    #region Messages
    [Serializable, ProtoContract(Name="PKS_ZC_ENTER_FAMILY_WAR")]
    public class PKS_ZC_ENTER_FAMILY_WAR : IExtensible {

        #region Extensible
        #region IExtensible
        private IExtension extensionObject;
        /// <summary>
        /// Passing the field by ref lets protobuf-net create and assign the extension store lazily
        /// on first need.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
        #endregion

        #region Result
        [ProtoContract(Name="RESULT")]
        public enum RESULT {
            
            [ProtoEnum(Name="SUCCESS", Value=0)]
            SUCCESS = 0,
            
            [ProtoEnum(Name="COUNT_ERROR", Value=1)]
            COUNT_ERROR = 1,
            
            [ProtoEnum(Name="IS_CREATE", Value=2)]
            IS_CREATE = 2,
            
            [ProtoEnum(Name="FULL", Value=3)]
            FULL = 3,
            
            [ProtoEnum(Name="DUNGEON_ERROR", Value=4)]
            DUNGEON_ERROR = 4
        }
        private PKS_ZC_ENTER_FAMILY_WAR.RESULT _Result;
        /// <summary>
        /// Required, so a default SUCCESS (0) is still encoded. A new instance reports SUCCESS
        /// until Result is set.
        /// </summary>
        [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="Result")]
        public PKS_ZC_ENTER_FAMILY_WAR.RESULT Result {
            get { return _Result; }
            set { _Result = value; }
        }
        #endregion
    }
    #endregion
}
