/*
 * Declares a protobuf-net message with a single required CampId at tag 1.
 */
namespace Message.Server.Game.Protocol.CZ
{      
		[System.Serializable]
        [ProtoBuf.ProtoContract(Name = @"PKS_CZ_REPLACE_CAMP")]
        public class PKS_CZ_REPLACE_CAMP : ProtoBuf.IExtensible
        {
			public PKS_CZ_REPLACE_CAMP() {}
			
			/// <summary>
			/// Because the field is required, CampId 0 is emitted as 08 00. Positive values under
			/// 128 take one varint byte.
			/// </summary>
			private int _CampId;
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"CampId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int CampId
			{
				get { return _CampId; }
				set { _CampId = value; }
			}
			private ProtoBuf.IExtension extensionObject;
			ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	}
