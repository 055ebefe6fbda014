/*
 * Defines a protobuf-net message with a required integer at tag 1 and a repeated string list at
 * tag 2. It also has a slot that keeps unrecognized fields across a round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
    [Serializable,ProtoContract(Name = @"PKS_ZC_ANNOUNCEMENT")]
    public class PKS_ZC_ANNOUNCEMENT : IExtensible
    {
        private int _type = default(int);
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Readonly with no setter, so deserializing appends each tag-2 entry to this list; an
        /// empty list writes nothing.
        /// </summary>
        private readonly List<string> _list = new List<string>();
        [ProtoMember(2, Name = @"list", DataFormat = DataFormat.Default)]
        public List<string> list
        {
            get { return _list; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
