/*
 * Sends a batch of PKS_ZC_ITEM records together with an int ItemType as a protobuf-net message.
 * The list is filled in place when read and writes nothing when empty, while ItemType is written
 * every time.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
    [Serializable, ProtoContract(Name = @"PKS_ZC_ITEM_UPDATE")]
    public class PKS_ZC_ITEM_UPDATE : ProtoBuf.IExtensible
    {
        public PKS_ZC_ITEM_UPDATE() { }

        private readonly List<PKS_ZC_ITEM> _items_list = new List<PKS_ZC_ITEM>();
        /// <summary>
        /// Each item becomes its own length-delimited record under tag 1, so three items produce
        /// three tag-1 entries.
        /// </summary>
        [ProtoMember(1, Name = @"items_list", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PKS_ZC_ITEM> items_list
        {
            get { return _items_list; }
        }

        private int _ItemType;
        [ProtoMember(2, IsRequired = true, Name = @"ItemType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ItemType
        {
            get { return _ItemType; }
            set { _ItemType = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
