/*
 * Carries a single int owner at tag 1, written as a varint even when it is zero because the member
 * is required.
 */
using System;
using ProtoBuf;
using Message.Server.Game.Protocol;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, ProtoContract(Name=@"PKS_ZC_CAMPBATTLE_AREA_ALLDONE")]
    public partial class PKS_ZC_CAMPBATTLE_AREA_ALLDONE : IExtensible
    {
        public PKS_ZC_CAMPBATTLE_AREA_ALLDONE()
		{
		
		}
		
		private int _owner;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"owner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int owner
        {
            get { return _owner; }
            set { _owner = value; }
        }
		
        /// <summary>
        /// Store for unrecognized fields, created lazily, so that they are kept on a read and
        /// emitted again on a write.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
