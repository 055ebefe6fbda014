/*
 * Protobuf-net message pairing a required ulong Uid (field 1) with a required boolean IsDiamond
 * (field 2).
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
	// 精灵复活
	[System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_PET_REVIVE")]
    public class PKS_CZ_PET_REVIVE : global::ProtoBuf.IExtensible
    {

        private ulong _Uid;
        /// <summary>
        /// Unsigned varint under key 08; Uid = 7 gives 08 07.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong Uid
        {
            get { return _Uid; }
            set { _Uid = value; }
        }

		private bool _IsDiamond;
        /// <summary>
        /// Sent even when false: Uid 7 with IsDiamond false encodes as 08 07 10 00, and true ends
        /// with 10 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "IsDiamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsDiamond
        {
           get{ return _IsDiamond;}
			set { _IsDiamond = value; }
		}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
