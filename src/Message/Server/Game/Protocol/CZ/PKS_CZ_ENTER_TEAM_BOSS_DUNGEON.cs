/*
 * Declares a protobuf-net message with a single required dungeonId at tag 1.
 */
namespace Message.Server.Game.Protocol.CZ
{      
		[System.Serializable]
        [ProtoBuf.ProtoContract(Name = @"PKS_CZ_ENTER_TEAM_BOSS_DUNGEON")]
        public class PKS_CZ_ENTER_TEAM_BOSS_DUNGEON : ProtoBuf.IExtensible
        {
			public PKS_CZ_ENTER_TEAM_BOSS_DUNGEON() {}
			
			/// <summary>
			/// This is a multi-byte varint example: dungeonId 300 encodes as 08 AC 02, with low
			/// seven bits 0x2C plus the continuation bit, then 300 &gt;&gt; 7 = 2.
			/// </summary>
			private int _dungeonId;
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dungeonId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int dungeonId
			{
				get { return _dungeonId; }
				set { _dungeonId = value; }
			}
			private ProtoBuf.IExtension extensionObject;
			ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	}
