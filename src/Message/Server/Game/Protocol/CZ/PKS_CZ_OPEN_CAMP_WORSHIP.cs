/*
 * Declares a protobuf-net contract that has no fields. It writes nothing except unknown fields
 * captured during an earlier deserialization.
 */
namespace Message.Server.Game.Protocol.CZ
{      
		[System.Serializable]
        [ProtoBuf.ProtoContract(Name = @"PKS_CZ_OPEN_CAMP_WORSHIP")]
        public class PKS_CZ_OPEN_CAMP_WORSHIP : ProtoBuf.IExtensible
        {
			public PKS_CZ_OPEN_CAMP_WORSHIP() {}
			
			private ProtoBuf.IExtension extensionObject;
			ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	}
