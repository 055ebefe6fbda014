/*
 * Holds an int zone id, two floats and an int item id at tags 1 to 4, all required.
 */
using System;
using ProtoBuf;
using Message.Server.Game.Protocol;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, ProtoContract(Name=@"PKS_ZC_USE_TREASURE")]
    public partial class PKS_ZC_USE_TREASURE : IExtensible
    {
        public PKS_ZC_USE_TREASURE()
		{
		
		}
		
		private int _ZoneId;
		/// <summary>
		/// PosX and PosY hold float precision only, so a double coordinate has to be cast before it
		/// is stored, and the cast rounds it to the nearest float.
		/// </summary>
		private float _PosX;
		private float _PosY;
		private int _ItemId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ZoneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ZoneId
        {
            get { return _ZoneId; }
            set { _ZoneId = value; }
        }
        /// <summary>
        /// FixedSize writes each float as exactly four little-endian bytes after a one-byte tag, so
        /// each coordinate costs five bytes whatever its value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PosX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float PosX
        {
            get { return _PosX; }
            set { _PosX = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"PosY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float PosY
        {
            get { return _PosY; }
            set { _PosY = value; }
        }
        /// <summary>
        /// ItemId uses varint encoding like ZoneId, so small non-negative ids stay short on the
        /// wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemId
        {
            get { return _ItemId; }
            set { _ItemId = value; }
        }
		
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
