/*
 * A protobuf-net message with four required fields: account_uid (tag 1), the string account_id
 * (tag 2), character_uid (tag 3) and CAPTCHA (tag 4). The properties are listed by name, but the
 * wire follows the tag numbers, which match the order of the backing fields.
 */
namespace Message.Server.Game.Protocol.CZ
{
    using System;

    [Serializable, ProtoBuf.ProtoContract(Name="PKS_CZ_ENTER_WORLD")]
    public class PKS_CZ_ENTER_WORLD : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declared in tag order 1 to 4; the three ints are varints and the string is
        /// length-delimited.
        /// </summary>
        private int _account_uid;
        private string _account_id;
        private int _character_uid;
        private int _CAPTCHA;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoBuf.ProtoMember(2, IsRequired=true, Name="account_id", DataFormat=ProtoBuf.DataFormat.Default)]
        public string account_id
        {
            get
            {
                return this._account_id;
            }
            set
            {
                this._account_id = value;
            }
        }

        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="account_uid", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int account_uid
        {
            get
            {
                return this._account_uid;
            }
            set
            {
                this._account_uid = value;
            }
        }

        /// <summary>
        /// Tag 4 and the last field written; as an int under TwosComplement, a negative value would
        /// take ten bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired=true, Name="CAPTCHA", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int CAPTCHA
        {
            get
            {
                return this._CAPTCHA;
            }
            set
            {
                this._CAPTCHA = value;
            }
        }

        [ProtoBuf.ProtoMember(3, IsRequired=true, Name="character_uid", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int character_uid
        {
            get
            {
                return this._character_uid;
            }
            set
            {
                this._character_uid = value;
            }
        }
    }
}
