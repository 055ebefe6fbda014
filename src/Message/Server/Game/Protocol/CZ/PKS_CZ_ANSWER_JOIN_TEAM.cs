/*
 * Declares a protobuf-net message with two required fields, applyUid at tag 1 and agree at tag 2,
 * which are written even when they hold 0 or false. For example, applyUid 5 with agree true
 * encodes as the bytes 08 05 10 01.
 */
namespace Message.Server.Game.Protocol.CZ
{      
		[System.Serializable]
        [ProtoBuf.ProtoContract(Name = @"PKS_CZ_ANSWER_JOIN_TEAM")]
        public class PKS_CZ_ANSWER_JOIN_TEAM : ProtoBuf.IExtensible
        {
			public PKS_CZ_ANSWER_JOIN_TEAM() {}
			
			private int _applyUid;
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"applyUid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int applyUid
			{
				get { return _applyUid; }
				set { _applyUid = value; }
			}
			private bool _agree;
			[ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"agree", DataFormat = ProtoBuf.DataFormat.Default)]
			public bool agree
			{
				get { return _agree; }
				set { _agree = value; }
			}
			/// <summary>
			/// Holds any fields read in with tags this class does not declare, so that serializing
			/// the object again writes them back out.
			/// </summary>
			private ProtoBuf.IExtension extensionObject;
			ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	}
