/*
 * A protobuf-net message with a required target_uid (tag 1), a send_type from the nested SendType
 * enum (tag 2) and a required string message (tag 3). The enum travels as its number, so Map,
 * Team, Global and Person go on the wire as 0, 1, 2 and 3.
 */
namespace Message.Server.Game.Protocol.CZ
{
    using System;

    [Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_GlobalCHAT")]
    public class PKS_CZ_GlobalCHAT : ProtoBuf.IExtensible
    {
        private int _target_uid;
        private Message.Server.Game.Protocol.CZ.PKS_CZ_GlobalCHAT.SendType _send_type;
        private string _message;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoBuf.ProtoMember(3, IsRequired=true, Name="message", DataFormat=ProtoBuf.DataFormat.Default)]
        public string message
        {
            get
            {
                return this._message;
            }
            set
            {
                this._message = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired=true, Name="send_type", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public Message.Server.Game.Protocol.CZ.PKS_CZ_GlobalCHAT.SendType send_type
        {
            get
            {
                return this._send_type;
            }
            set
            {
                this._send_type = value;
            }
        }

        /// <summary>
        /// Always written, even as 0, whatever send_type holds; this class does not tie the two
        /// fields together.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="target_uid", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int target_uid
        {
            get
            {
                return this._target_uid;
            }
            set
            {
                this._target_uid = value;
            }
        }

        /// <summary>
        /// Members are listed by name, but each wire value comes from its ProtoEnum Value. For
        /// example, Global is declared first yet encodes as 2.
        /// </summary>
        [ProtoBuf.ProtoContract(Name="SendType")]
        public enum SendType
        {
            [ProtoBuf.ProtoEnum(Name="Global", Value=2)]
            Global = 2,
            [ProtoBuf.ProtoEnum(Name="Map", Value=0)]
            Map = 0,
            [ProtoBuf.ProtoEnum(Name="Person", Value=3)]
            Person = 3,
            [ProtoBuf.ProtoEnum(Name="Team", Value=1)]
            Team = 1
        }
    }
}
