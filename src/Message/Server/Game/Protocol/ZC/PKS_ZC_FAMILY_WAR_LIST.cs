/*
 * Sends an id, a family count, two lists of PKS_ZC_FAMILY_SIMPLE_INFO and a flag in tags 1 to 5.
 * The lists in tags 3 and 5 have no setter and are filled by adding. The three scalars are
 * required and always written.
 */
namespace Message.Server.Game.Protocol.ZC {
    using System;
    using ProtoBuf;
    using System.Collections.Generic;

    #region Messages
    [Serializable, ProtoContract(Name="PKS_ZC_FAMILY_WAR_LIST")]
    public class PKS_ZC_FAMILY_WAR_LIST : IExtensible {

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

        #region familyCnt
        private int _familyCnt;
        /// <summary>
        /// familyCnt is set independently of familyList, and the class does not compute it from the
        /// list. For example, familyCnt can be 10 while the list holds 5 entries.
        /// </summary>
        [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="familyCnt")]
        public int familyCnt {
            get { return _familyCnt; }
            set { _familyCnt = value; }
        }
        #endregion

        #region familyList
        private readonly List<PKS_ZC_FAMILY_SIMPLE_INFO> _familyList = new List<PKS_ZC_FAMILY_SIMPLE_INFO>();
        /// <summary>
        /// Each entry is encoded as its own length-delimited sub-message under tag 3, in list
        /// order.
        /// </summary>
        [ProtoMember(3, DataFormat = DataFormat.Default, Name="familyList")]
        public List<PKS_ZC_FAMILY_SIMPLE_INFO> familyList {
            get { return _familyList; }
        }
        #endregion

        #region CanWar
        private bool _CanWar;
        /// <summary>
        /// CanWar is a required bool, encoded as varint 0 or 1.
        /// </summary>
        [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default, Name="CanWar")]
        public bool CanWar {
            get { return _CanWar; }
            set { _CanWar = value; }
        }
        #endregion

        #region hitoryList
        private readonly List<PKS_ZC_FAMILY_SIMPLE_INFO> _hitoryList = new List<PKS_ZC_FAMILY_SIMPLE_INFO>();
        /// <summary>
        /// hitoryList is a separate repeated field under tag 5. Its property name is also the
        /// protobuf Name, so renaming it changes the contract name but not the tag.
        /// </summary>
        [ProtoMember(5, DataFormat = DataFormat.Default, Name="hitoryList")]
        public List<PKS_ZC_FAMILY_SIMPLE_INFO> hitoryList {
            get { return _hitoryList; }
        }
        #endregion
    }
    #endregion
}
