/*
 * A protobuf-net message with one required int, step, under tag 1.
 */
namespace Message.Server.Game.Protocol.CZ
{
    using System;

    [Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_NEED_TEAM_HELP")]
    public class PKS_CZ_NEED_TEAM_HELP : ProtoBuf.IExtensible
    {
        private int _step;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Plain varint, written even when 0; its layout matches PKS_CZ_DUNGEON_LOTTERY, so the
        /// bytes alone cannot tell the two apart.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="step", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int step
        {
            get
            {
                return this._step;
            }
            set
            {
                this._step = value;
            }
        }
    }
}
