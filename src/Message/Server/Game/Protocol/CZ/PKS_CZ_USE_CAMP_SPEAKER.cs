/*
 * Declares a protobuf-net message with two required strings, content at tag 1 and hardFace at tag
 * 2.
 */
namespace Message.Server.Game.Protocol.CZ
{      
		[System.Serializable]
        [ProtoBuf.ProtoContract(Name = @"PKS_CZ_USE_CAMP_SPEAKER")]
        public class PKS_CZ_USE_CAMP_SPEAKER : ProtoBuf.IExtensible
        {
			public PKS_CZ_USE_CAMP_SPEAKER() {}
			
			/// <summary>
			/// Strings are length-prefixed UTF-8, so content "ok" encodes as 0A 02 6F 6B. hardFace
			/// follows under key 12.
			/// </summary>
			private string _content;
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"content", DataFormat = ProtoBuf.DataFormat.Default)]
			public string content
			{
				get { return _content; }
				set { _content = value; }
			}
			private string _hardFace;
			[ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"hardFace", DataFormat = ProtoBuf.DataFormat.Default)]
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
