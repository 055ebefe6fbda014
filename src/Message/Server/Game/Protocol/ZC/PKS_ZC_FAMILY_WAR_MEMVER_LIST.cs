/*
 * Returns two lists of PKS_ZC_FAMILY_WAR_MEMBER_INFO, WarMembers and AllMembers, with required ids
 * and the integers MaxCount and Page. The lists are repeated tags 3 and 4, and the integers use
 * tags 1, 2, 5 and 6. Each member is a nested message, so its own tag gaps stay inside that
 * sub-message.
 */
namespace Message.Server.Game.Protocol.ZC {
    using System;
    using ProtoBuf;
    using System.Collections.Generic;

    #region Messages
    [Serializable, ProtoContract(Name="PKS_ZC_FAMILY_WAR_MEMVER_LIST")]
    public class PKS_ZC_FAMILY_WAR_MEMVER_LIST : IExtensible {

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

        #region fid
        private int _fid;
        /// <summary>
        /// fid is a separate varint id from uid in tag 1.
        /// </summary>
        [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="fid")]
        public int fid {
            get { return _fid; }
            set { _fid = value; }
        }
        #endregion

        #region WarMembers
        private readonly List<PKS_ZC_FAMILY_WAR_MEMBER_INFO> _WarMembers = new List<PKS_ZC_FAMILY_WAR_MEMBER_INFO>();
        /// <summary>
        /// The list has no setter, so fill it with Add or AddRange. Deserialization appends decoded
        /// entries to this existing list.
        /// </summary>
        [ProtoMember(3, DataFormat = DataFormat.Default, Name="WarMembers")]
        public List<PKS_ZC_FAMILY_WAR_MEMBER_INFO> WarMembers {
            get { return _WarMembers; }
        }
        #endregion

        #region AllMembers
        private readonly List<PKS_ZC_FAMILY_WAR_MEMBER_INFO> _AllMembers = new List<PKS_ZC_FAMILY_WAR_MEMBER_INFO>();
        /// <summary>
        /// AllMembers is independent of WarMembers. A member can be listed in both, and nothing
        /// here checks that WarMembers is a subset.
        /// </summary>
        [ProtoMember(4, DataFormat = DataFormat.Default, Name="AllMembers")]
        public List<PKS_ZC_FAMILY_WAR_MEMBER_INFO> AllMembers {
            get { return _AllMembers; }
        }
        #endregion

        #region MaxCount
        private int _MaxCount;
        /// <summary>
        /// MaxCount and Page are not checked against the list sizes. For example, a list of 12
        /// members can go out with MaxCount 10, so any limit is up to the code that fills the
        /// message.
        /// </summary>
        [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="MaxCount")]
        public int MaxCount {
            get { return _MaxCount; }
            set { _MaxCount = value; }
        }
        #endregion

        #region Page
        private int _Page;
        [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="Page")]
        public int Page {
            get { return _Page; }
            set { _Page = value; }
        }
        #endregion
    }
    #endregion
}
