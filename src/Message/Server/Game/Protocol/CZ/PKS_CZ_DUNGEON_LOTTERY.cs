/*
 * A protobuf-net message with one required int, step, under tag 1.
 */
namespace Message.Server.Game.Protocol.CZ
{
    using System;

    [Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_DUNGEON_LOTTERY")]
    public class PKS_CZ_DUNGEON_LOTTERY : ProtoBuf.IExtensible
    {
        private int _step;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// A plain varint, always written under IsRequired, even for 0. Nothing here limits which
        /// step values are accepted.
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
