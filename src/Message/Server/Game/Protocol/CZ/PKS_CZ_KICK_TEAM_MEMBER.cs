/*
 * Declares a protobuf-net message with a single required kickUid at tag 1.
 */
namespace Message.Server.Game.Protocol.CZ
{      
		[System.Serializable]
        [ProtoBuf.ProtoContract(Name = @"PKS_CZ_KICK_TEAM_MEMBER")]
        public class PKS_CZ_KICK_TEAM_MEMBER : ProtoBuf.IExtensible
        {
			public PKS_CZ_KICK_TEAM_MEMBER() {}
			
			/// <summary>
			/// Encoded as a plain varint, so kickUid 9 gives 08 09. Zero is still written because
			/// the field is required.
			/// </summary>
			private int _kickUid;
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"kickUid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int kickUid
			{
				get { return _kickUid; }
				set { _kickUid = value; }
			}
			private ProtoBuf.IExtension extensionObject;
			ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	}
