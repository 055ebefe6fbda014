/*
 * A protobuf-net message with two required ints, channel (tag 1) and gate_id (tag 2).
 */
namespace Message.Server.Game.Protocol.CZ
{
    using System;

    [Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_ZONE_CHANGECHANNEL")]
    public class PKS_CZ_ZONE_CHANGECHANNEL : ProtoBuf.IExtensible
    {
        private int _channel;
        private int _gate_id;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag 1 here is channel, whereas PKS_CZ_MOVE_ZONE puts zone_id under tag 1, so the two
        /// payloads read differently despite a shared shape.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="channel", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int channel
        {
            get
            {
                return this._channel;
            }
            set
            {
                this._channel = value;
            }
        }

        /// <summary>
        /// Tag 2 and written after channel; like every int here it is a varint, so a negative value
        /// takes ten bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired=true, Name="gate_id", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int gate_id
        {
            get
            {
                return this._gate_id;
            }
            set
            {
                this._gate_id = value;
            }
        }
    }
}
