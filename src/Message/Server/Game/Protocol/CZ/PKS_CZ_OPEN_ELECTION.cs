/*
 * Declares a protobuf-net message with a single required page number at tag 1.
 */
namespace Message.Server.Game.Protocol.CZ
{      
		[System.Serializable]
        [ProtoBuf.ProtoContract(Name = @"PKS_CZ_OPEN_ELECTION")]
        public class PKS_CZ_OPEN_ELECTION : ProtoBuf.IExtensible
        {
			public PKS_CZ_OPEN_ELECTION() {}
			
			/// <summary>
			/// Because the field is required, page 0 is still written as 08 00, and a negative page
			/// would take ten varint bytes.
			/// </summary>
			private int _page;
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"page", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int page
			{
				get { return _page; }
				set { _page = value; }
			}
			private ProtoBuf.IExtension extensionObject;
			ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	}
