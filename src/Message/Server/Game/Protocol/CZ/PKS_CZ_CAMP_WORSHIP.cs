/*
 * Declares a protobuf-net message with a single required IsDiamond flag at tag 1.
 */
namespace Message.Server.Game.Protocol.CZ
{      
		[System.Serializable]
        [ProtoBuf.ProtoContract(Name = @"PKS_CZ_CAMP_WORSHIP")]
        public class PKS_CZ_CAMP_WORSHIP : ProtoBuf.IExtensible
        {
			public PKS_CZ_CAMP_WORSHIP() {}
			
			/// <summary>
			/// A bool is written as a varint 0 or 1, so true encodes as 08 01, and false is still
			/// sent as 08 00 because the field is required.
			/// </summary>
			private bool _IsDiamond;
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"IsDiamond", DataFormat = ProtoBuf.DataFormat.Default)]
			public bool IsDiamond
			{
				get { return _IsDiamond; }
				set { _IsDiamond = value; }
			}
			private ProtoBuf.IExtension extensionObject;
			ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	}
