/*
 * Replies to a zone entry with a RESULT code, the zone id, the current channel and channel count,
 * and the entering character's full state as a nested PKS_ZC_CHARACTER_ENTER. All five members are
 * required, so each is written even at its default value, including result SUCCESS (0) and zoneID
 * 0.
 */
using System;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PKS_ZC_ENTER_ZONE")]
    public class PKS_ZC_ENTER_ZONE : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_ENTER_ZONE() { }

        private PKS_ZC_ENTER_ZONE.RESULT _result;
        private int _zoneID;
        private int _totalchannel;
        private int _channel;
        private PKS_ZC_CHARACTER_ENTER _myself;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PKS_ZC_ENTER_ZONE.RESULT result
        {   
            get { return _result; }
            set { _result = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"zoneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int zoneID
        {
            get { return _zoneID; }
            set { _zoneID = value; }
        }

        /// <summary>
        /// totalchannel has tag 4 but is declared before channel (tag 3). protobuf-net writes
        /// fields in tag order, so channel comes first in the bytes. Swapping the two numbers would
        /// swap the two values for any peer using the current numbering.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"totalchannel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int totalchannel
        {
            get { return _totalchannel; }
            set { _totalchannel = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        /// <summary>
        /// Nests a full PKS_ZC_CHARACTER_ENTER, length-prefixed, so the entering character's info,
        /// stats, nature list and currencies arrive in this same packet.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"myself", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_CHARACTER_ENTER myself
        {
            get { return _myself; }
            set { _myself = value; }
        }

        /// <summary>
        /// Only SUCCESS is 0, the default of an enum field, so a freshly constructed reply reports
        /// success until result is set to a failure code. Each wire value is fixed by its ProtoEnum
        /// Value.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"RESULT")]
        public enum RESULT
        {

            [global::ProtoBuf.ProtoEnum(Name = @"SUCCESS", Value = 0)]
            SUCCESS = 0,

            [global::ProtoBuf.ProtoEnum(Name = @"FAIL_NO_CHARACTER", Value = 1)]
            FAIL_NO_CHARACTER = 1,

            [global::ProtoBuf.ProtoEnum(Name = @"FAIL_NO_ZONE", Value = 2)]
            FAIL_NO_ZONE = 2,

            [global::ProtoBuf.ProtoEnum(Name = @"FULLPC", Value = 3)]
            FULLPC = 3,

            [global::ProtoBuf.ProtoEnum(Name = @"CLOSED", Value = 4)]
            CLOSED = 4,

            [global::ProtoBuf.ProtoEnum(Name = @"LEVEL", Value = 5)]
            LEVEL = 5,

            [global::ProtoBuf.ProtoEnum(Name = @"TICKET", Value = 6)]
            TICKET = 6
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
