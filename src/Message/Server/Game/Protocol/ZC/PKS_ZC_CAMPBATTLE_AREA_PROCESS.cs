/*
 * Progress report for one area, with three ints at tags 1 to 3 and two flags at tags 4 and 5, all
 * required. The ints are plain varints, and under DataFormat.Default each bool is encoded as a
 * one-byte varint, 0 or 1.
 */
using System;
using ProtoBuf;
using Message.Server.Game.Protocol;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, ProtoContract(Name=@"PKS_ZC_CAMPBATTLE_AREA_PROCESS")]
    public partial class PKS_ZC_CAMPBATTLE_AREA_PROCESS : IExtensible
    {
        public PKS_ZC_CAMPBATTLE_AREA_PROCESS()
		{
		
		}
		
		/// <summary>
		/// Until they are set, the fields keep their .NET defaults: 0 for the ints and false for
		/// interrupt and done. Each one is still written, because every member is required.
		/// </summary>
		private int _areaID;
		private int _owner;
		private int _flagID;
		private bool _interrupt;
		private bool _done;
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
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"flagID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int flagID
        {
            get { return _flagID; }
            set { _flagID = value; }
        }
        /// <summary>
        /// The code does not stop interrupt and done from both being true; any meaning of that
        /// combination is decided by the sender and the receiver.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"interrupt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool interrupt
        {
            get { return _interrupt; }
            set { _interrupt = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"done", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool done
        {
            get { return _done; }
            set { _done = value; }
        }
		
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
