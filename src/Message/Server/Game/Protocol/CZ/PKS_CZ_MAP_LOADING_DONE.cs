/*
 * Declares a protobuf-net message with two required ints, mapId at tag 1 and channel at tag 2. For
 * example, mapId 1001 with channel 0 encodes as 08 E9 07 10 00, and channel 0 is present only
 * because it is required.
 */
namespace Message.Server.Game.Protocol.CZ
{      
		[System.Serializable]
        [ProtoBuf.ProtoContract(Name = @"PKS_CZ_MAP_LOADING_DONE")]
        public class PKS_CZ_MAP_LOADING_DONE : ProtoBuf.IExtensible
        {
			public PKS_CZ_MAP_LOADING_DONE() {}
			
			private int _mapId;
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mapId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int mapId
			{
				get { return _mapId; }
				set { _mapId = value; }
			}
			private int _channel;
			[ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"channel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int channel
			{
				get { return _channel; }
				set { _channel = value; }
			}
			private ProtoBuf.IExtension extensionObject;
			ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	}
