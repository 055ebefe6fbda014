/*
 * Reply to an item collection attempt, with a status enum at tag 1 followed by two ints at tags 2
 * and 3. All three are required and are written even when zero.
 */
using System;
using ProtoBuf;
using Message.Server.Game.Protocol;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, ProtoContract(Name=@"PKS_ZC_COLLECT_ITEM")]
    public partial class PKS_ZC_COLLECT_ITEM : IExtensible
    {
        public PKS_ZC_COLLECT_ITEM()
		{
		
		}
		
        /// <summary>
        /// SUCCESS is 0, so a new instance reports success until Result is set. The number sent on
        /// the wire is the value given in each ProtoEnum attribute.
        /// </summary>
        [global::System.Serializable, ProtoContract(Name=@"RESULT")]
		public enum RESULT
		{
            
			[ProtoEnum(Name=@"SUCCESS", Value=0)]
			SUCCESS = 0,
			[ProtoEnum(Name=@"TIME_ERROR", Value=1)]
			TIME_ERROR = 1,
			[ProtoEnum(Name=@"POSITION_ERROR", Value=2)]
			POSITION_ERROR = 2
		}
			
		private PKS_ZC_COLLECT_ITEM.RESULT _Result;
		private int _type;
		private int _sort;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_ZC_COLLECT_ITEM.RESULT Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
        /// <summary>
        /// type and sort are sent whatever Result holds, so a failed reply still carries whatever
        /// values they have, or 0 if they were never set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sort
        {
            get { return _sort; }
            set { _sort = value; }
        }
		
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
