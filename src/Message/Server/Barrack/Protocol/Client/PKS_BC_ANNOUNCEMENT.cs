/*
 * A protobuf-net message carrying a repeated list of nested ANNOUNCEMENT entries, each with a
 * required int type and a required string content. The outer class exposes only the list. On read
 * the serializer appends to that same instance, and on write it emits one length-delimited
 * submessage per entry. Both classes keep tags they do not declare in their extension object, so
 * those tags survive a read and re-write.
 */
namespace Message.Server.Barrack.Protocol.Client
{
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoBuf.ProtoContract(Name="PKS_BC_ANNOUNCEMENT")]
    public class PKS_BC_ANNOUNCEMENT : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Readonly and created here, so list is never null; an empty list puts nothing on the
        /// wire.
        /// </summary>
        private readonly List<ANNOUNCEMENT> _list = new List<ANNOUNCEMENT>();

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoBuf.ProtoMember(1, Name="list", DataFormat=ProtoBuf.DataFormat.Default)]
        public List<ANNOUNCEMENT> list
        {
            get
            {
                return this._list;
            }
        }

        [Serializable, ProtoBuf.ProtoContract(Name="ANNOUNCEMENT")]
        public class ANNOUNCEMENT : ProtoBuf.IExtensible
        {
            private int _type;
            private string _content;
            private ProtoBuf.IExtension extensionObject;

            ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
            }

            /// <summary>
            /// Tag 2 is declared before tag 1, but protobuf-net writes by tag number, not
            /// declaration order.
            /// </summary>
            [ProtoBuf.ProtoMember(2, IsRequired=true, Name="content", DataFormat=ProtoBuf.DataFormat.Default)]
            public string content
            {
                get
                {
                    return this._content;
                }
                set
                {
                    this._content = value;
                }
            }

            [ProtoBuf.ProtoMember(1, IsRequired=true, Name="type", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
            public int type
            {
                get
                {
                    return this._type;
                }
                set
                {
                    this._type = value;
                }
            }
        }
    }
}
