/*
 * Wraps a list of reward items in repeated field 1. The list is created once and has no setter, so
 * decoding adds each item to it and callers fill it with Add rather than by assignment.
 */
namespace Message.Server.Game.Protocol.ZC {
    using System;
    using ProtoBuf;
    using System.Collections.Generic;

    #region Messages
    [Serializable, ProtoContract(Name="PKS_ZC_FAMILY_DUNGEON_KILL_REWARD")]
    public class PKS_ZC_FAMILY_DUNGEON_KILL_REWARD : IExtensible {

        #region Extensible
        #region IExtensible
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
        #endregion

        #region Rewards
        private readonly List<PKS_ZC_REWARD_ITEM> _Rewards = new List<PKS_ZC_REWARD_ITEM>();
        /// <summary>
        /// Not required: an empty list writes nothing, and a message without tag 1 decodes to an
        /// empty list, never null.
        /// </summary>
        [ProtoMember(1, DataFormat = DataFormat.Default, Name="Rewards")]
        public List<PKS_ZC_REWARD_ITEM> Rewards {
            get { return _Rewards; }
        }
        #endregion
    }
    #endregion
}
