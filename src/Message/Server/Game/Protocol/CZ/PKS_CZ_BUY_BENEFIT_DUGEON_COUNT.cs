/*
 * A protobuf-net message with one required int, dungeonType, under tag 1.
 */
namespace Message.Server.Game.Protocol.CZ
{
    using System;

    [Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_BUY_BENEFIT_DUGEON_COUNT")]
    public class PKS_CZ_BUY_BENEFIT_DUGEON_COUNT : ProtoBuf.IExtensible
    {
        private int _dungeonType;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Only the tag number and the varint value travel on the wire. The Name strings affect
        /// schema output, not encoding, so renaming the property keeps the wire format.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="dungeonType", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int dungeonType
        {
            get
            {
                return this._dungeonType;
            }
            set
            {
                this._dungeonType = value;
            }
        }
    }
}
