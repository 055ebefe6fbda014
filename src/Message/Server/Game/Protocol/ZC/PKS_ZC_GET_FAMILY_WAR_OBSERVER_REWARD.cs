/*
 * Reply to a reward claim, with a two-value status at tag 1 and a string at tag 2, both required.
 */
using System;
using ProtoBuf;
using Message.Server.Game.Protocol;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, ProtoContract(Name=@"PKS_ZC_GET_FAMILY_WAR_OBSERVER_REWARD")]
    public partial class PKS_ZC_GET_FAMILY_WAR_OBSERVER_REWARD : IExtensible
    {
        public PKS_ZC_GET_FAMILY_WAR_OBSERVER_REWARD()
		{
		
		}
		
        /// <summary>
        /// Here ERROR is 1, while in the activation-code reply ERROR is -1, so the numbers of the
        /// two RESULT enums can't be used interchangeably.
        /// </summary>
        [global::System.Serializable, ProtoContract(Name=@"RESULT")]
		public enum RESULT
		{
            
			[ProtoEnum(Name=@"SUCCESS", Value=0)]
			SUCCESS = 0,
			[ProtoEnum(Name=@"ERROR", Value=1)]
			ERROR = 1
		}
			
		/// <summary>
		/// Result starts as SUCCESS, which is 0, on a new instance.
		/// </summary>
		private PKS_ZC_GET_FAMILY_WAR_OBSERVER_REWARD.RESULT _Result;
		private string _FamilyWar;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_ZC_GET_FAMILY_WAR_OBSERVER_REWARD.RESULT Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
        /// <summary>
        /// FamilyWar is carried whatever Result holds, and it stays null until it is assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"FamilyWar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string FamilyWar
        {
            get { return _FamilyWar; }
            set { _FamilyWar = value; }
        }
		
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
