/*
 * A protobuf-net message pairing a required recommendMainId (tag 1) with a repeated list of nested
 * ServerInfo entries (tag 2), each holding a required mainid and state. Entries are written as
 * length-delimited submessages in list order and read back by appending to the readonly list, so
 * an empty list means no entries were sent.
 */
namespace Message.Server.Barrack.Protocol.Client
{
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoBuf.ProtoContract(Name="PKS_BC_SERVER_LIST")]
    public class PKS_BC_SERVER_LIST : ProtoBuf.IExtensible
    {
        private int _recommendMainId;
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Created once and exposed without a setter, so callers add to it rather than replace it.
        /// </summary>
        private readonly List<ServerInfo> _list = new List<ServerInfo>();

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoBuf.ProtoMember(2, Name="list", DataFormat=ProtoBuf.DataFormat.Default)]
        public List<ServerInfo> list
        {
            get
            {
                return this._list;
            }
        }

        /// <summary>
        /// IsRequired makes protobuf-net write this tag even when the value is 0, so a receiver
        /// always gets it.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="recommendMainId", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int recommendMainId
        {
            get
            {
                return this._recommendMainId;
            }
            set
            {
                this._recommendMainId = value;
            }
        }

        /// <summary>
        /// Nested type with its own extension store, so unknown tags inside an entry are kept apart
        /// from those of the outer message.
        /// </summary>
        [Serializable, ProtoBuf.ProtoContract(Name="ServerInfo")]
        public class ServerInfo : ProtoBuf.IExtensible
        {
            private int _mainid;
            private int _state;
            private ProtoBuf.IExtension extensionObject;

            ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
            }

            [ProtoBuf.ProtoMember(1, IsRequired=true, Name="mainid", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
            public int mainid
            {
                get
                {
                    return this._mainid;
                }
                set
                {
                    this._mainid = value;
                }
            }

            [ProtoBuf.ProtoMember(2, IsRequired=true, Name="state", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
            public int state
            {
                get
                {
                    return this._state;
                }
                set
                {
                    this._state = value;
                }
            }
        }
    }
}
