/*
 * Declares a protobuf-net message with a single required CampId field at tag 1.
 */
namespace Message.Server.Game.Protocol.CZ
{      
		[System.Serializable]
        [ProtoBuf.ProtoContract(Name = @"PKS_CZ_CAMP_LEADERBOARD")]
        public class PKS_CZ_CAMP_LEADERBOARD : ProtoBuf.IExtensible
        {
			public PKS_CZ_CAMP_LEADERBOARD() {}
			
			/// <summary>
			/// Because the field is required, CampId 0 is still written as 08 00 rather than being
			/// left out, as protobuf-net does with default values.
			/// </summary>
			private int _CampId;
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"CampId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int CampId
			{
				get { return _CampId; }
				set { _CampId = value; }
			}
			private ProtoBuf.IExtension extensionObject;
			ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	}
