/*
 * Bundles three separate reward lists, tags 1 to 3, with a required integer rank in tag 4. Each
 * list has no setter and is created up front, so decoding adds items to it, and an absent tag
 * leaves an empty list.
 */
namespace Message.Server.Game.Protocol.ZC {
    using System;
    using ProtoBuf;
    using System.Collections.Generic;

    #region Messages
    [Serializable, ProtoContract(Name="PKS_ZC_FAMILY_DUNGEON_REWARD")]
    public class PKS_ZC_FAMILY_DUNGEON_REWARD : IExtensible {

        #region Extensible
        #region IExtensible
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
        #endregion

        #region Pass
        private readonly List<PKS_ZC_REWARD_ITEM> _Pass = new List<PKS_ZC_REWARD_ITEM>();
        /// <summary>
        /// Repeated fields are written one element per occurrence in list order, and the receiver
        /// rebuilds that same order.
        /// </summary>
        [ProtoMember(1, DataFormat = DataFormat.Default, Name="Pass")]
        public List<PKS_ZC_REWARD_ITEM> Pass {
            get { return _Pass; }
        }
        #endregion

        #region First
        private readonly List<PKS_ZC_REWARD_ITEM> _First = new List<PKS_ZC_REWARD_ITEM>();
        /// <summary>
        /// First and Damage share the element type with Pass but are separate tags. An item in one
        /// list is not seen in the others.
        /// </summary>
        [ProtoMember(2, DataFormat = DataFormat.Default, Name="First")]
        public List<PKS_ZC_REWARD_ITEM> First {
            get { return _First; }
        }
        #endregion

        #region Damage
        private readonly List<PKS_ZC_REWARD_ITEM> _Damage = new List<PKS_ZC_REWARD_ITEM>();
        [ProtoMember(3, DataFormat = DataFormat.Default, Name="Damage")]
        public List<PKS_ZC_REWARD_ITEM> Damage {
            get { return _Damage; }
        }
        #endregion

        #region rank
        private int _rank;
        /// <summary>
        /// rank is required, so a value of 0 is sent explicitly and cannot be told apart from an
        /// unset rank by whether it is present.
        /// </summary>
        [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name="rank")]
        public int rank {
            get { return _rank; }
            set { _rank = value; }
        }
        #endregion
    }
    #endregion
}
