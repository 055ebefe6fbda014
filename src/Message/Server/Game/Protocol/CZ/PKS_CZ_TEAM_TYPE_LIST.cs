/*
 * Declares a protobuf-net message with a single required teamType at tag 1.
 */
namespace Message.Server.Game.Protocol.CZ
{      
		[System.Serializable]
        [ProtoBuf.ProtoContract(Name = @"PKS_CZ_TEAM_TYPE_LIST")]
        public class PKS_CZ_TEAM_TYPE_LIST : ProtoBuf.IExtensible
        {
			public PKS_CZ_TEAM_TYPE_LIST() {}
			
			/// <summary>
			/// Because the field is required, teamType 0 is still written as 08 00, and a negative
			/// value would take ten varint bytes.
			/// </summary>
			private int _teamType;
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"teamType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int teamType
			{
				get { return _teamType; }
				set { _teamType = value; }
			}
			private ProtoBuf.IExtension extensionObject;
			ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	}
