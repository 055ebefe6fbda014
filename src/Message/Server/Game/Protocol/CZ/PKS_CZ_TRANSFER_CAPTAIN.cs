/*
 * Declares a protobuf-net message with a single required memberUid at tag 1.
 */
namespace Message.Server.Game.Protocol.CZ
{      
		[System.Serializable]
        [ProtoBuf.ProtoContract(Name = @"PKS_CZ_TRANSFER_CAPTAIN")]
        public class PKS_CZ_TRANSFER_CAPTAIN : ProtoBuf.IExtensible
        {
			public PKS_CZ_TRANSFER_CAPTAIN() {}
			
			/// <summary>
			/// Because the field is required, memberUid 0 is still sent as 08 00. Negative values
			/// cost ten bytes because the varint is not zigzag-encoded.
			/// </summary>
			private int _memberUid;
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"memberUid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int memberUid
			{
				get { return _memberUid; }
				set { _memberUid = value; }
			}
			private ProtoBuf.IExtension extensionObject;
			ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	}
