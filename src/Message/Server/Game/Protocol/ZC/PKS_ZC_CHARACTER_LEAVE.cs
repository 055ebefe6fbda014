/*
 * Lists the instance ids of characters leaving, so one message can remove several at once. The
 * list is repeated tag 1 of plain, unpacked varints; an empty list writes no bytes, and decoding
 * appends into the readonly list, which is never null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PKS_ZC_CHARACTER_LEAVE")]
    public class PKS_ZC_CHARACTER_LEAVE : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_CHARACTER_LEAVE() { }

        private readonly List<int> _instance_id_list = new List<int>();
        [global::ProtoBuf.ProtoMember(1, Name = @"instance_id_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> instance_id_list
        {
            get { return _instance_id_list; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
