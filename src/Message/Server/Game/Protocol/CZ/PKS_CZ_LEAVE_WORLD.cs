/*
 * A protobuf-net message with one required bool, is_end_game, under tag 1.
 */
namespace Message.Server.Game.Protocol.CZ
{
    using System;

    [Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_LEAVE_WORLD")]
    public class PKS_CZ_LEAVE_WORLD : ProtoBuf.IExtensible
    {
        private bool _is_end_game;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// A bool goes on the wire as a one-byte varint, 0 or 1, and IsRequired writes it even when
        /// false.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="is_end_game", DataFormat=ProtoBuf.DataFormat.Default)]
        public bool is_end_game
        {
            get
            {
                return this._is_end_game;
            }
            set
            {
                this._is_end_game = value;
            }
        }
    }
}
