/*
 * Declares a protobuf-net message with four required fields: teamID at tag 1, memberUid at tag 2,
 * teamType at tag 3 and help at tag 4. Each is written in tag order even when it holds its
 * default. For example, 7, 2, 1 and false encode as 08 07 10 02 18 01 20 00, where each key is the
 * tag shifted left by three.
 */
namespace Message.Server.Game.Protocol.CZ
{      
		[System.Serializable]
        [ProtoBuf.ProtoContract(Name = @"PKS_CZ_JOIN_TEAM")]
        public class PKS_CZ_JOIN_TEAM : ProtoBuf.IExtensible
        {
			public PKS_CZ_JOIN_TEAM() {}
			
			private int _teamID;
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"teamID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int teamID
			{
				get { return _teamID; }
				set { _teamID = value; }
			}
			private int _memberUid;
			[ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"memberUid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int memberUid
			{
				get { return _memberUid; }
				set { _memberUid = value; }
			}
			private int _teamType;
			[ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"teamType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int teamType
			{
				get { return _teamType; }
				set { _teamType = value; }
			}
			/// <summary>
			/// The flag is written as a varint 0 or 1. Because the field is required, false is
			/// still written out.
			/// </summary>
			private bool _help;
			[ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"help", DataFormat = ProtoBuf.DataFormat.Default)]
			public bool help
			{
				get { return _help; }
				set { _help = value; }
			}
			private ProtoBuf.IExtension extensionObject;
			ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	}
