/*
 * A protobuf-net message with one required int, uid, under tag 1.
 */
namespace Message.Server.Game.Protocol.CZ
{
    using System;

    [Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_PLAYER_DETAIL_INFO")]
    public class PKS_CZ_PLAYER_DETAIL_INFO : ProtoBuf.IExtensible
    {
        private int _uid;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Always written as a varint; 0 to 127 take one byte after the key, and larger ids take
        /// more.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="uid", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int uid
        {
            get
            {
                return this._uid;
            }
            set
            {
                this._uid = value;
            }
        }
    }
}
