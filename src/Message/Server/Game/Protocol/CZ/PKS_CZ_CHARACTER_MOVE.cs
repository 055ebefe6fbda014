/*
 * A protobuf-net message carrying two required floats, x and y, under tags 1 and 2.
 */
namespace Message.Server.Game.Protocol.CZ
{
    using System;

    [Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_CHARACTER_MOVE")]
    public class PKS_CZ_CHARACTER_MOVE : ProtoBuf.IExtensible
    {
        private float _x;
        private float _y;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// FixedSize writes each float as a 4-byte little-endian fixed32 after a one-byte key.
        /// Without extension data, an instance therefore always encodes to 10 bytes (2 × (1 + 4)),
        /// whatever the coordinates.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="x", DataFormat=ProtoBuf.DataFormat.FixedSize)]
        public float x
        {
            get
            {
                return this._x;
            }
            set
            {
                this._x = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired=true, Name="y", DataFormat=ProtoBuf.DataFormat.FixedSize)]
        public float y
        {
            get
            {
                return this._y;
            }
            set
            {
                this._y = value;
            }
        }
    }
}
