/*
 * A protobuf-net message with one required int, TaskId, under tag 1.
 */
namespace Message.Server.Game.Protocol.CZ
{
    using System;

    [Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_REFRESH_DAILY_QUEST_STARS")]
    public class PKS_CZ_REFRESH_DAILY_QUEST_STARS : ProtoBuf.IExtensible
    {
        private int _TaskId;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Written as a varint even for 0; it shares its whole layout with
        /// PKS_CZ_QUICK_REFRESH_DAILY_QUEST_STARS.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="TaskId", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int TaskId
        {
            get
            {
                return this._TaskId;
            }
            set
            {
                this._TaskId = value;
            }
        }
    }
}
