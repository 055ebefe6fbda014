/*
 * Declares a protobuf-net message with a single required teamType at tag 1.
 */
namespace Message.Server.Game.Protocol.CZ
{      
		[System.Serializable]
        [ProtoBuf.ProtoContract(Name = @"PKS_CZ_PUBLISH_TEAM")]
        public class PKS_CZ_PUBLISH_TEAM : ProtoBuf.IExtensible
        {
			public PKS_CZ_PUBLISH_TEAM() {}
			
			/// <summary>
			/// Written as a plain varint, so teamType 2 encodes as 08 02. Zero is still sent
			/// because the field is required.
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
