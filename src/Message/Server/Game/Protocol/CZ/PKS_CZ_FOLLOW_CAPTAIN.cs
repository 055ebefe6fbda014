/*
 * Declares a protobuf-net message with a single required captainUid at tag 1.
 */
namespace Message.Server.Game.Protocol.CZ
{      
		[System.Serializable]
        [ProtoBuf.ProtoContract(Name = @"PKS_CZ_FOLLOW_CAPTAIN")]
        public class PKS_CZ_FOLLOW_CAPTAIN : ProtoBuf.IExtensible
        {
			public PKS_CZ_FOLLOW_CAPTAIN() {}
			
			/// <summary>
			/// Required, so captainUid 0 is emitted as 08 00. A negative value takes ten bytes
			/// because the varint is not zigzag-encoded.
			/// </summary>
			private int _captainUid;
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"captainUid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int captainUid
			{
				get { return _captainUid; }
				set { _captainUid = value; }
			}
			private ProtoBuf.IExtension extensionObject;
			ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
    }
