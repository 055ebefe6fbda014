/*
 * Defines a protobuf-net message with a required string at tag 1 and required bools at tags 2 and
 * 3, the same wire layout as PKS_ZC_PVP_DEAD.
 */
using System;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
    [Serializable,ProtoContract(Name = @"PKS_ZC_PVP_KILL")]
    public class PKS_ZC_PVP_KILL : IExtensible
    {
        private string _deadName = default(string);
        [ProtoMember(1, IsRequired = true, Name = @"deadName", DataFormat = DataFormat.Default)]
        public string deadName
        {
            get { return _deadName; }
            set { _deadName = value; }
        }

        private bool _robMax = default(bool);
        [ProtoMember(2, IsRequired = true, Name = @"robMax", DataFormat = DataFormat.Default)]
        public bool robMax
        {
            get { return _robMax; }
            set { _robMax = value; }
        }

        private bool _robItem = default(bool);
        /// <summary>
        /// Tag 3 with varint type gives key byte 18, so robItem true encodes as 18 01.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"robItem", DataFormat = DataFormat.Default)]
        public bool robItem
        {
            get { return _robItem; }
            set { _robItem = value; }
        }

        /// <summary>
        /// Filled lazily by GetExtensionObject with any fields not matched to tags 1 to 3, so they
        /// survive re-serialization.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
