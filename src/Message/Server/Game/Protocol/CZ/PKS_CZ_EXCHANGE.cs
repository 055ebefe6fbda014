/*
 * Protobuf-net message with three required members: integer currenciesType (field 1), boolean
 * series (field 2) and integer num (field 3). Members are written in tag order, so an all-default
 * instance still encodes as 08 00 10 00 18 00.
 */
using System;

namespace Message.Server.Game.Protocol.CZ
{
    // 兑换
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = "PKS_CZ_EXCHANGE")]
    public class PKS_CZ_EXCHANGE : global::ProtoBuf.IExtensible
    {
        private int _currenciesType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "currenciesType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int currenciesType
        {
            get { return _currenciesType; }
            set { _currenciesType = value; }
        }

        private bool _series;
        /// <summary>
        /// series is a varint 0 or 1 under key 0x10; true contributes 10 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "series", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool series
        {
            get { return _series; }
            set { _series = value; }
        }

        private int _num;
        /// <summary>
        /// Field 3 varint uses key 0x18; num = 10 encodes as 18 0A, while a negative num takes ten
        /// value bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
