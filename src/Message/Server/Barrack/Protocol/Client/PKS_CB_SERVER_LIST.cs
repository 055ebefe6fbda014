/*
 * A protobuf-net message with one required int, page, under tag 1.
 */
namespace Message.Server.Barrack.Protocol.Client
{
    using System;

    [Serializable, ProtoBuf.ProtoContract(Name="PKS_CB_SERVER_LIST")]
    public class PKS_CB_SERVER_LIST : ProtoBuf.IExtensible
    {
        private int _page;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Sent as a plain varint, where 0 to 127 take one byte. Nothing here bounds the value or
        /// checks it against a page count.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="page", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int page
        {
            get
            {
                return this._page;
            }
            set
            {
                this._page = value;
            }
        }
    }
}
