/*
 * Defines a protobuf-net message carrying a required string at tag 1 and two required bools at
 * tags 2 and 3, plus a slot for unknown fields.
 */
using System;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
    [Serializable,ProtoContract(Name = @"PKS_ZC_PVP_DEAD")]
    public class PKS_ZC_PVP_DEAD : IExtensible
    {
        private string _killerName = default(string);
        [ProtoMember(1, IsRequired = true, Name = @"killerName", DataFormat = DataFormat.Default)]
        public string killerName
        {
            get { return _killerName; }
            set { _killerName = value; }
        }

        private bool _loseMax = default(bool);
        /// <summary>
        /// Bools go on the wire as varint 0 or 1, so loseMax true encodes as 10 01; false is still
        /// written, as 10 00, because the field is required.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"loseMax", DataFormat = DataFormat.Default)]
        public bool loseMax
        {
            get { return _loseMax; }
            set { _loseMax = value; }
        }

        private bool _loseItem = default(bool);
        [ProtoMember(3, IsRequired = true, Name = @"loseItem", DataFormat = DataFormat.Default)]
        public bool loseItem
        {
            get { return _loseItem; }
            set { _loseItem = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
