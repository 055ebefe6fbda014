/*
 * A protobuf-net message whose only content is a repeated int field, lastMainIds, under tag 1.
 */
namespace Message.Server.Barrack.Protocol.Client
{
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoBuf.ProtoContract(Name="PKS_BC_LAST_MAIN_IDS")]
    public class PKS_BC_LAST_MAIN_IDS : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        private readonly List<int> _lastMainIds = new List<int>();

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Without IsPacked, each int is written as its own tagged varint, and a negative one takes
        /// ten bytes. On read, the getter-only list is filled by appending.
        /// </summary>
        [ProtoBuf.ProtoMember(1, Name="lastMainIds", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public List<int> lastMainIds
        {
            get
            {
                return this._lastMainIds;
            }
        }
    }
}
