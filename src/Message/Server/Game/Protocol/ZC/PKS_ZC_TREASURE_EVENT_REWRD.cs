/*
 * Reward notice with a required int Type at tag 1 and two repeated int lists at tags 2 and 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Message.Server.Game.Protocol;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, ProtoContract(Name=@"PKS_ZC_TREASURE_EVENT_REWRD")]
    public partial class PKS_ZC_TREASURE_EVENT_REWRD : IExtensible
    {
        public PKS_ZC_TREASURE_EVENT_REWRD()
		{
		
		}
		
		private int _Type;
		/// <summary>
		/// Nothing here keeps Ids and Nums the same length, so code that reads them side by side by
		/// index has to check both counts.
		/// </summary>
		private readonly List<int> _Ids = new List<int>();
		private readonly List<int> _Nums = new List<int>();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        /// <summary>
        /// Without IsPacked, each element gets its own tag, so Ids holding 5 and 9 is written as
        /// two tag-2 entries rather than one packed block. An empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"Ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> Ids
        {
            get { return _Ids; }
        }
        [global::ProtoBuf.ProtoMember(3, Name=@"Nums", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> Nums
        {
            get { return _Nums; }
        }
		
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
