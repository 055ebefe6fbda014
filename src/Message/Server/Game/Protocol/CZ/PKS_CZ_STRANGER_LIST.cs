/*
 * Declares a protobuf-net message with a required uid at tag 1 and a repeated uidList at tag 2.
 * For example, uid 4 with uidList [9, 10] encodes as 08 04 10 09 10 0A.
 */
namespace Message.Server.Game.Protocol.CZ
{      
		[System.Serializable]
        [ProtoBuf.ProtoContract(Name = @"PKS_CZ_STRANGER_LIST")]
        public class PKS_CZ_STRANGER_LIST : ProtoBuf.IExtensible
        {
			public PKS_CZ_STRANGER_LIST() {}
			
			private int _uid;
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int uid
			{
				get { return _uid; }
				set { _uid = value; }
			}
			/// <summary>
			/// This property is read-only with no setter, so deserialization adds items to this
			/// list instead of replacing it. An empty list writes nothing, and because the field is
			/// not packed, each item gets its own tag.
			/// </summary>
			private readonly System.Collections.Generic.List<int> _uidList = new System.Collections.Generic.List<int>();
			[ProtoBuf.ProtoMember(2, Name=@"uidList", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public System.Collections.Generic.List<int> uidList
			{
				get { return _uidList; }
			}
			private ProtoBuf.IExtension extensionObject;
			ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	}
