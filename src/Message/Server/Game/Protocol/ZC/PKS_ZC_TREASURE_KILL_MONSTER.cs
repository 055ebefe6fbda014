/*
 * Carries three required ints, MonsterId, MonsterNum and EventId, at tags 1 to 3, and each is
 * written as a varint even when it is zero.
 */
using System;
using ProtoBuf;
using Message.Server.Game.Protocol;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, ProtoContract(Name=@"PKS_ZC_TREASURE_KILL_MONSTER")]
    public partial class PKS_ZC_TREASURE_KILL_MONSTER : IExtensible
    {
        public PKS_ZC_TREASURE_KILL_MONSTER()
		{
		
		}
		
		/// <summary>
		/// All three start at 0, so an instance sent before they are assigned reports 0 for each.
		/// </summary>
		private int _MonsterId;
		private int _MonsterNum;
		private int _EventId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"MonsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MonsterId
        {
            get { return _MonsterId; }
            set { _MonsterId = value; }
        }
        /// <summary>
        /// Under TwosComplement a MonsterNum of 300 takes two varint bytes after its tag, while a
        /// negative value would take ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"MonsterNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MonsterNum
        {
            get { return _MonsterNum; }
            set { _MonsterNum = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"EventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int EventId
        {
            get { return _EventId; }
            set { _EventId = value; }
        }
		
        /// <summary>
        /// Holder for unknown fields, created lazily, so that extra tags from a peer survive a read
        /// and are written back on the next serialize.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
