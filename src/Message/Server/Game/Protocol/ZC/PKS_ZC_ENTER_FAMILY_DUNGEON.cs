/*
 * Holds one result code for entering a family dungeon, sent as protobuf field 1. protobuf-net
 * reads and writes the code through the attributed Result property. Fields with tags this class
 * does not declare are kept in the extension object instead of being dropped.
 */
namespace Message.Server.Game.Protocol.ZC {
    using System;
    using ProtoBuf;

    #region Messages
    [Serializable, ProtoContract(Name="PKS_ZC_ENTER_FAMILY_DUNGEON")]
    public class PKS_ZC_ENTER_FAMILY_DUNGEON : IExtensible {

        #region Extensible
        #region IExtensible
        /// <summary>
        /// Store for fields with unknown tags. Extensible.GetExtensionObject creates it only when
        /// createIfMissing is true, so it stays null for messages that carry no such fields.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
        #endregion

        #region Result
        /// <summary>
        /// The wire carries the number, not the name. For example, FULL goes out as varint 3.
        /// </summary>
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
        private PKS_ZC_ENTER_FAMILY_DUNGEON.RESULT _Result;
        /// <summary>
        /// IsRequired makes protobuf-net write the field even when it holds SUCCESS (0), so the
        /// receiver always gets an explicit code.
        /// </summary>
        [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="Result")]
        public PKS_ZC_ENTER_FAMILY_DUNGEON.RESULT Result {
            get { return _Result; }
            set { _Result = value; }
        }
        #endregion
    }
    #endregion
}
