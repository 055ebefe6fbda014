/*
 * Server-to-client reply that carries one status code for an activation-code request, serialized
 * by protobuf-net as a message whose only field is the enum at tag 1. The unknown-field store at
 * the end keeps fields this contract doesn't declare, so they survive a read and are written back
 * out.
 */
using System;
using ProtoBuf;
using Message.Server.Game.Protocol;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, ProtoContract(Name=@"PKS_ZC_ACTIVATION_CODE")]
    public partial class PKS_ZC_ACTIVATION_CODE : IExtensible
    {
        public PKS_ZC_ACTIVATION_CODE()
		{
		
		}
		
        /// <summary>
        /// The number sent on the wire is the value given in each ProtoEnum attribute. No member
        /// has the value 6, and under TwosComplement ERROR at -1 becomes a ten-byte varint.
        /// </summary>
        [global::System.Serializable, ProtoContract(Name=@"RESULT")]
		public enum RESULT
		{
            
			[ProtoEnum(Name=@"SUCCESS", Value=0)]
			SUCCESS = 0,
			[ProtoEnum(Name=@"HAS_BEEN_USED", Value=1)]
			HAS_BEEN_USED = 1,
			[ProtoEnum(Name=@"NOT_FIND", Value=2)]
			NOT_FIND = 2,
			[ProtoEnum(Name=@"SAME_TYPE", Value=3)]
			SAME_TYPE = 3,
			[ProtoEnum(Name=@"TIME_OUT", Value=4)]
			TIME_OUT = 4,
			[ProtoEnum(Name=@"NOT_START", Value=5)]
			NOT_START = 5,
			[ProtoEnum(Name=@"ERROR", Value=-1)]
			ERROR = -1,
			[ProtoEnum(Name=@"CHECKING", Value=7)]
			CHECKING = 7,
			[ProtoEnum(Name=@"CHANEL_ERROR", Value=8)]
			CHANEL_ERROR = 8
		}
			
		private PKS_ZC_ACTIVATION_CODE.RESULT _Result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_ZC_ACTIVATION_CODE.RESULT Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
		
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
