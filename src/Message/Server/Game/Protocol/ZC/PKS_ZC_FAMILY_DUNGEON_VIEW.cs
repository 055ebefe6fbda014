/*
 * Defines two messages: a row type with id, name, camp and damage, and a container holding two
 * lists of those rows plus two required integers. The container carries rows as repeated
 * length-delimited sub-messages in tags 1 and 2. Each row decodes into a new
 * PKS_ZC_FAMILY_DUNGEON_VIEW_ITEM. Both types keep unknown tags in their own extension objects.
 */
namespace Message.Server.Game.Protocol.ZC {
    using System;
    using ProtoBuf;
    using System.Collections.Generic;

    #region Messages
    /// <summary>
    /// All four fields of the row type are required, so each row encodes every field even when it
    /// is zero or empty.
    /// </summary>
    [Serializable, ProtoContract(Name="PKS_ZC_FAMILY_DUNGEON_VIEW_ITEM")]
    public class PKS_ZC_FAMILY_DUNGEON_VIEW_ITEM : IExtensible {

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
        /// <summary>
        /// The name is a length-prefixed UTF-8 string.
        /// </summary>
        [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default, Name="name")]
        public string name {
            get { return _name; }
            set { _name = value; }
        }
        #endregion

        #region camp
        private int _camp;
        [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="camp")]
        public int camp {
            get { return _camp; }
            set { _camp = value; }
        }
        #endregion

        #region damage
        private int _damage;
        /// <summary>
        /// damage is 32-bit, so a row's value must stay within int range.
        /// </summary>
        [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="damage")]
        public int damage {
            get { return _damage; }
            set { _damage = value; }
        }
        #endregion
    }
    #endregion

    #region Messages
    /// <summary>
    /// The container's own fields use tags 1 to 4, which are independent of the row's tags 1 to 4
    /// because each row is a nested message.
    /// </summary>
    [Serializable, ProtoContract(Name="PKS_ZC_FAMILY_DUNGEON_VIEW")]
    public class PKS_ZC_FAMILY_DUNGEON_VIEW : IExtensible {

        #region Extensible
        #region IExtensible
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
        #endregion

        #region Single
        private readonly List<PKS_ZC_FAMILY_DUNGEON_VIEW_ITEM> _Single = new List<PKS_ZC_FAMILY_DUNGEON_VIEW_ITEM>();
        /// <summary>
        /// Single and Current are independent lists of the same row type. Nothing here links them
        /// or removes duplicates, so one uid can appear in both.
        /// </summary>
        [ProtoMember(1, DataFormat = DataFormat.Default, Name="Single")]
        public List<PKS_ZC_FAMILY_DUNGEON_VIEW_ITEM> Single {
            get { return _Single; }
        }
        #endregion

        #region Current
        private readonly List<PKS_ZC_FAMILY_DUNGEON_VIEW_ITEM> _Current = new List<PKS_ZC_FAMILY_DUNGEON_VIEW_ITEM>();
        [ProtoMember(2, DataFormat = DataFormat.Default, Name="Current")]
        public List<PKS_ZC_FAMILY_DUNGEON_VIEW_ITEM> Current {
            get { return _Current; }
        }
        #endregion

        #region uid
        private int _uid;
        /// <summary>
        /// uid and pcNum are sent apart from the lists. pcNum is not computed from either list's
        /// Count, so whoever fills the message must keep them consistent if they should match.
        /// </summary>
        [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="uid")]
        public int uid {
            get { return _uid; }
            set { _uid = value; }
        }
        #endregion

        #region pcNum
        private int _pcNum;
        [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="pcNum")]
        public int pcNum {
            get { return _pcNum; }
            set { _pcNum = value; }
        }
        #endregion
    }
    #endregion
}
