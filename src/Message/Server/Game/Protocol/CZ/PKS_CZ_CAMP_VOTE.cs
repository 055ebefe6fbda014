/*
 * Declares a protobuf-net message with a single required PcUid at tag 1.
 */
namespace Message.Server.Game.Protocol.CZ
{      
		[System.Serializable]
        [ProtoBuf.ProtoContract(Name = @"PKS_CZ_CAMP_VOTE")]
        public class PKS_CZ_CAMP_VOTE : ProtoBuf.IExtensible
        {
			public PKS_CZ_CAMP_VOTE() {}
			
			private int _PcUid;
			/// <summary>
			/// Encoded as a plain varint, so PcUid 12 becomes 08 0C and a negative value becomes
			/// ten bytes.
			/// </summary>
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PcUid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int PcUid
			{
				get { return _PcUid; }
				set { _PcUid = value; }
			}
			private ProtoBuf.IExtension extensionObject;
			ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	}
