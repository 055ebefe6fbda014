/*
 * A protobuf-net message with a single required int, num, under tag 1, plus an extension store for
 * tags it does not declare.
 */
namespace Message.Server.Barrack.Protocol.Client
{
    using System;

    [Serializable, ProtoBuf.ProtoContract(Name="PKS_BC_WAIT_QUEUE")]
    public class PKS_BC_WAIT_QUEUE : ProtoBuf.IExtensible
    {
        private int _num;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Encoded as a plain varint: values 0 to 127 take one byte after the key, while a negative
        /// value takes ten.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="num", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get
            {
                return this._num;
            }
            set
            {
                this._num = value;
            }
        }
    }
}
