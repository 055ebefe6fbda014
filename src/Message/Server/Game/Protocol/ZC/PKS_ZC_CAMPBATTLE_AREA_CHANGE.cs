/*
 * Pairs an area id at tag 1 with an owner at tag 2, both plain varint ints that are written even
 * when they are zero.
 */
using System;
using ProtoBuf;
using Message.Server.Game.Protocol;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, ProtoContract(Name=@"PKS_ZC_CAMPBATTLE_AREA_CHANGE")]
    public partial class PKS_ZC_CAMPBATTLE_AREA_CHANGE : IExtensible
    {
        public PKS_ZC_CAMPBATTLE_AREA_CHANGE()
		{
		
		}
		
		/// <summary>
		/// Both backing fields default to 0, so an instance built with the empty constructor and
		/// serialized unchanged sends areaID 0 and owner 0.
		/// </summary>
		private int _areaID;
		private int _owner;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"areaID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int areaID
        {
            get { return _areaID; }
            set { _areaID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"owner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int owner
        {
            get { return _owner; }
            set { _owner = value; }
        }
		
        /// <summary>
        /// Keeps unknown tags read from the wire so they are written back out on the next
        /// serialize.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
