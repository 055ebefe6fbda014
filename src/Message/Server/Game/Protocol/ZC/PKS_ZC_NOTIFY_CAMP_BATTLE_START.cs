/*
 * Single-field notice holding an int step at tag 1. Because it is required, it is written as a
 * varint even when zero, so a step of 3 encodes as one tag byte plus one value byte.
 */
using System;
using ProtoBuf;
using Message.Server.Game.Protocol;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, ProtoContract(Name=@"PKS_ZC_NOTIFY_CAMP_BATTLE_START")]
    public partial class PKS_ZC_NOTIFY_CAMP_BATTLE_START : IExtensible
    {
        public PKS_ZC_NOTIFY_CAMP_BATTLE_START()
		{
		
		}
		
		private int _step;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int step
        {
            get { return _step; }
            set { _step = value; }
        }
		
        /// <summary>
        /// Keeps unrecognized tags so that they survive a read and are written back out.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
