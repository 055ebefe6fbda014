/*
 * A protobuf-net message with thirteen required fields: two strings, jobID (tag 1) and charName
 * (tag 2), and eleven ints under tags 3 to 13. The properties are declared by name while the tags
 * follow field order, so only the ProtoMember numbers decide the wire layout. Moving a property
 * changes nothing, but renumbering one breaks any peer that reads the old number. Because every
 * field is marked IsRequired, each int is written even when it holds 0.
 */
namespace Message.Server.Barrack.Protocol.Client
{
    using System;

    [Serializable, ProtoBuf.ProtoContract(Name="PKS_CB_CREATE_CHARACTER")]
    public class PKS_CB_CREATE_CHARACTER : ProtoBuf.IExtensible
    {
        /// <summary>
        /// The backing fields are declared in tag order, 1 through 13, which makes them the
        /// quickest map from a tag number to its value.
        /// </summary>
        private string _jobID;
        private string _charName;
        private int _dummyHead;
        private int _hairColor;
        private int _dummyEye;
        private int _dummyHeadTop;
        private int _dummyHeadMiddle;
        private int _dummyHeadBottom;
        private int _dummyBLWeapon;
        private int _dummyBRWeapon;
        private int _dummyMount;
        private int _zone;
        private int _mainId;
        /// <summary>
        /// Stays null until protobuf-net asks GetExtensionObject to create it, which happens when a
        /// read meets an undeclared tag.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag 2 even though it is listed first; protobuf-net writes it after jobID because output
        /// follows tag numbers.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired=true, Name="charName", DataFormat=ProtoBuf.DataFormat.Default)]
        public string charName
        {
            get
            {
                return this._charName;
            }
            set
            {
                this._charName = value;
            }
        }

        /// <summary>
        /// dummyBLWeapon and dummyBRWeapon use tags 9 and 10; a value such as 300 encodes as a
        /// two-byte varint after the one-byte key.
        /// </summary>
        [ProtoBuf.ProtoMember(9, IsRequired=true, Name="dummyBLWeapon", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int dummyBLWeapon
        {
            get
            {
                return this._dummyBLWeapon;
            }
            set
            {
                this._dummyBLWeapon = value;
            }
        }

        [ProtoBuf.ProtoMember(10, IsRequired=true, Name="dummyBRWeapon", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int dummyBRWeapon
        {
            get
            {
                return this._dummyBRWeapon;
            }
            set
            {
                this._dummyBRWeapon = value;
            }
        }

        [ProtoBuf.ProtoMember(5, IsRequired=true, Name="dummyEye", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int dummyEye
        {
            get
            {
                return this._dummyEye;
            }
            set
            {
                this._dummyEye = value;
            }
        }

        [ProtoBuf.ProtoMember(3, IsRequired=true, Name="dummyHead", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int dummyHead
        {
            get
            {
                return this._dummyHead;
            }
            set
            {
                this._dummyHead = value;
            }
        }

        [ProtoBuf.ProtoMember(8, IsRequired=true, Name="dummyHeadBottom", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int dummyHeadBottom
        {
            get
            {
                return this._dummyHeadBottom;
            }
            set
            {
                this._dummyHeadBottom = value;
            }
        }

        [ProtoBuf.ProtoMember(7, IsRequired=true, Name="dummyHeadMiddle", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int dummyHeadMiddle
        {
            get
            {
                return this._dummyHeadMiddle;
            }
            set
            {
                this._dummyHeadMiddle = value;
            }
        }

        [ProtoBuf.ProtoMember(6, IsRequired=true, Name="dummyHeadTop", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int dummyHeadTop
        {
            get
            {
                return this._dummyHeadTop;
            }
            set
            {
                this._dummyHeadTop = value;
            }
        }

        /// <summary>
        /// Tags up to 15 fit the field key in one byte, so each of the thirteen keys in this
        /// message takes a single byte.
        /// </summary>
        [ProtoBuf.ProtoMember(11, IsRequired=true, Name="dummyMount", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int dummyMount
        {
            get
            {
                return this._dummyMount;
            }
            set
            {
                this._dummyMount = value;
            }
        }

        /// <summary>
        /// Tag 4, between dummyHead and dummyEye; under TwosComplement a negative value would cost
        /// ten bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired=true, Name="hairColor", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int hairColor
        {
            get
            {
                return this._hairColor;
            }
            set
            {
                this._hairColor = value;
            }
        }

        /// <summary>
        /// A string, unlike the int fields, sent as length-delimited UTF-8 under tag 1 and so first
        /// on the wire.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="jobID", DataFormat=ProtoBuf.DataFormat.Default)]
        public string jobID
        {
            get
            {
                return this._jobID;
            }
            set
            {
                this._jobID = value;
            }
        }

        /// <summary>
        /// Carries the highest tag, 13, so it is the last field written.
        /// </summary>
        [ProtoBuf.ProtoMember(13, IsRequired=true, Name="mainId", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int mainId
        {
            get
            {
                return this._mainId;
            }
            set
            {
                this._mainId = value;
            }
        }

        [ProtoBuf.ProtoMember(12, IsRequired=true, Name="zone", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int zone
        {
            get
            {
                return this._zone;
            }
            set
            {
                this._zone = value;
            }
        }
    }
}
