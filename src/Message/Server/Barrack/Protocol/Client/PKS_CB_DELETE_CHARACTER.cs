/*
 * A protobuf-net message with one required int, char_uid, under tag 1.
 */
namespace Message.Server.Barrack.Protocol.Client
{
    using System;

    [Serializable, ProtoBuf.ProtoContract(Name="PKS_CB_DELETE_CHARACTER")]
    public class PKS_CB_DELETE_CHARACTER : ProtoBuf.IExtensible
    {
        private int _char_uid;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// IsRequired writes this field even when char_uid is 0, so it is always on the wire; as a
        /// varint, 1000 takes two bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="char_uid", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int char_uid
        {
            get
            {
                return this._char_uid;
            }
            set
            {
                this._char_uid = value;
            }
        }
    }
}
