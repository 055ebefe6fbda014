/*
 * Declares a protobuf-net message with a single required TotemId at tag 1.
 */
namespace Message.Server.Game.Protocol.CZ
{      
		[System.Serializable]
        [ProtoBuf.ProtoContract(Name = @"PKS_CZ_TOTEM_CHARGED")]
        public class PKS_CZ_TOTEM_CHARGED : ProtoBuf.IExtensible
        {
			public PKS_CZ_TOTEM_CHARGED() {}
			
			/// <summary>
			/// Written as a plain varint, so TotemId 5 gives 08 05. Zero is still written because
			/// the field is required.
			/// </summary>
			private int _TotemId;
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"TotemId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int TotemId
			{
				get { return _TotemId; }
				set { _TotemId = value; }
			}
			private ProtoBuf.IExtension extensionObject;
			ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	}
