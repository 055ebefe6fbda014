/*
 * A protobuf-net message with one required int, destUid, under tag 1.
 */
namespace Message.Server.Game.Protocol.CZ
{
    using System;

    [Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_PVP_CHALLENGE")]
    public class PKS_CZ_PVP_CHALLENGE : ProtoBuf.IExtensible
    {
        private int _destUid;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// IsRequired writes destUid even when 0, so a receiver always finds tag 1 in the payload.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="destUid", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int destUid
        {
            get
            {
                return this._destUid;
            }
            set
            {
                this._destUid = value;
            }
        }
    }
}
