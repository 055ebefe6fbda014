/*
 * Declares a protobuf-net message with agree at tag 1 and sourceUid at tag 2, both required.
 * Because they are required, agree false with sourceUid 3 still encodes both fields, as 08 00 10
 * 03.
 */
namespace Message.Server.Game.Protocol.CZ
{      
		[System.Serializable]
        [ProtoBuf.ProtoContract(Name = @"PKS_CZ_ANSWER_PVP_CHALLENGE")]
        public class PKS_CZ_ANSWER_PVP_CHALLENGE : ProtoBuf.IExtensible
        {
			public PKS_CZ_ANSWER_PVP_CHALLENGE() {}
			
			private bool _agree;
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"agree", DataFormat = ProtoBuf.DataFormat.Default)]
			public bool agree
			{
				get { return _agree; }
				set { _agree = value; }
			}
			/// <summary>
			/// TwosComplement writes a plain varint, so a negative sourceUid such as -1 takes ten
			/// bytes on the wire.
			/// </summary>
			private int _sourceUid;
			[ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sourceUid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int sourceUid
			{
				get { return _sourceUid; }
				set { _sourceUid = value; }
			}
			private ProtoBuf.IExtension extensionObject;
			ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	}
