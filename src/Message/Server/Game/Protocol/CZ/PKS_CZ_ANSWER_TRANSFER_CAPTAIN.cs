/*
 * Declares a protobuf-net message with captainUid at tag 1 and agree at tag 2. Both are required,
 * so zero and false are still sent.
 */
namespace Message.Server.Game.Protocol.CZ
{      
		[System.Serializable]
        [ProtoBuf.ProtoContract(Name = @"PKS_CZ_ANSWER_TRANSFER_CAPTAIN")]
        public class PKS_CZ_ANSWER_TRANSFER_CAPTAIN : ProtoBuf.IExtensible
        {
			public PKS_CZ_ANSWER_TRANSFER_CAPTAIN() {}
			
			private int _captainUid;
			/// <summary>
			/// Tag numbers, not property names, identify fields on the wire, so changing 1 or 2
			/// breaks the exchange with peers that use the old numbers.
			/// </summary>
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"captainUid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int captainUid
			{
				get { return _captainUid; }
				set { _captainUid = value; }
			}
			private bool _agree;
			[ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"agree", DataFormat = ProtoBuf.DataFormat.Default)]
			public bool agree
			{
				get { return _agree; }
				set { _agree = value; }
			}
			private ProtoBuf.IExtension extensionObject;
			ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	}
