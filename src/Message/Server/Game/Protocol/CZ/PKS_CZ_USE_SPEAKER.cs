/*
 * Declares a protobuf-net message with three required fields: itemUid as an unsigned 64-bit varint
 * at tag 1, then the strings content at tag 2 and hardFace at tag 3.
 */
namespace Message.Server.Game.Protocol.CZ
{      
		[System.Serializable]
        [ProtoBuf.ProtoContract(Name = @"PKS_CZ_USE_SPEAKER")]
        public class PKS_CZ_USE_SPEAKER : ProtoBuf.IExtensible
        {
			public PKS_CZ_USE_SPEAKER() {}
			
			/// <summary>
			/// A ulong varint uses seven bits per byte, so itemUid 1 encodes as 08 01, while values
			/// at or above 2^63 take ten bytes.
			/// </summary>
			private ulong _itemUid;
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemUid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public ulong itemUid
			{
				get { return _itemUid; }
				set { _itemUid = value; }
			}
			/// <summary>
			/// Written as a length-prefixed UTF-8 string under key 12. hardFace uses key 1A.
			/// </summary>
			private string _content;
			[ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"content", DataFormat = ProtoBuf.DataFormat.Default)]
			public string content
			{
				get { return _content; }
				set { _content = value; }
			}
			private string _hardFace;
			[ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"hardFace", DataFormat = ProtoBuf.DataFormat.Default)]
			public string hardFace
			{
				get { return _hardFace; }
				set { _hardFace = value; }
			}
			private ProtoBuf.IExtension extensionObject;
			ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	}
