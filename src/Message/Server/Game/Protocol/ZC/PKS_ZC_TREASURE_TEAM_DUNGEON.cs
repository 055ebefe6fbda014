/*
 * Carries one required int, DungeonId, at tag 1. It is written even when it is 0, so a reader
 * can't tell an unset id from an explicit 0.
 */
using System;
using ProtoBuf;
using Message.Server.Game.Protocol;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, ProtoContract(Name=@"PKS_ZC_TREASURE_TEAM_DUNGEON")]
    public partial class PKS_ZC_TREASURE_TEAM_DUNGEON : IExtensible
    {
        public PKS_ZC_TREASURE_TEAM_DUNGEON()
		{
		
		}
		
		private int _DungeonId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"DungeonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DungeonId
        {
            get { return _DungeonId; }
            set { _DungeonId = value; }
        }
		
        /// <summary>
        /// Store for fields this contract doesn't declare, created only when GetExtensionObject
        /// asks for it.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
