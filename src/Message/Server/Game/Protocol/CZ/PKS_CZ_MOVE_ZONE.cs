/*
 * A protobuf-net message with two required ints, zone_id (tag 1) and gate_id (tag 2).
 */
namespace Message.Server.Game.Protocol.CZ
{
    using System;

    [Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_MOVE_ZONE")]
    public class PKS_CZ_MOVE_ZONE : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declared in tag order, while the properties below list gate_id first; the wire follows
        /// the tags, so zone_id comes first.
        /// </summary>
        private int _zone_id;
        private int _gate_id;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Written as a varint even when 0; this tag-2 slot matches gate_id in
        /// PKS_CZ_ZONE_CHANGECHANNEL.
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

        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="zone_id", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int zone_id
        {
            get
            {
                return this._zone_id;
            }
            set
            {
                this._zone_id = value;
            }
        }
    }
}
