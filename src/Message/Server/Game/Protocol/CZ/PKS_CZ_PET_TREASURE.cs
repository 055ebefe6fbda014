/*
 * Protobuf-net message with three required members: integer BuyNum (field 1) and booleans
 * IsDiamond (field 2) and IsFree (field 3). Each is written even at its default, so a fresh
 * instance encodes as 08 00 10 00 18 00.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 精灵探险
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_PET_TREASURE")]
    public class PKS_CZ_PET_TREASURE : global::ProtoBuf.IExtensible
    {
        private int _BuyNum;
        /// <summary>
        /// Signed 32-bit varint; BuyNum = 2 gives 08 02, while a negative value takes ten value
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "BuyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BuyNum
        {
          get{ return _BuyNum;}
			set { _BuyNum = value; }
		}

		private bool _IsDiamond;
        /// <summary>
        /// Boolean under key 0x10, written as 10 00 or 10 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "IsDiamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsDiamond
        {
           get{ return _IsDiamond;}
			set { _IsDiamond = value; }
		}

		private bool _IsFree;
        /// <summary>
        /// Boolean under key 0x18; the class itself does not stop IsDiamond and IsFree from both
        /// being true.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "IsFree", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsFree
        {
           get{ return _IsFree;}
			set { _IsFree = value; }
		}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
