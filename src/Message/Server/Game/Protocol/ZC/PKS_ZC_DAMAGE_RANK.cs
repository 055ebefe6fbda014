/*
 * Defines a protobuf-net message of four required ints and one required string at tags 1 to 5;
 * each field is marked required, so each is written even at its default value.
 */
using System;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
    [Serializable,ProtoContract(Name = @"PKS_ZC_DAMAGE_RANK")]
    public class PKS_ZC_DAMAGE_RANK : IExtensible
    {
        private int _rank = default(int);
        /// <summary>
        /// Tag 1 as a varint gives key byte 08, so rank 1 encodes as 08 01.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        private int _damage = default(int);
        [ProtoMember(2, IsRequired = true, Name = @"damage", DataFormat = DataFormat.TwosComplement)]
        public int damage
        {
            get { return _damage; }
            set { _damage = value; }
        }

        private int _uid = default(int);
        [ProtoMember(3, IsRequired = true, Name = @"uid", DataFormat = DataFormat.TwosComplement)]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        private int _camp = default(int);
        [ProtoMember(4, IsRequired = true, Name = @"camp", DataFormat = DataFormat.TwosComplement)]
        public int camp
        {
            get { return _camp; }
            set { _camp = value; }
        }

        private string _name = default(string);
        /// <summary>
        /// The string is written as length-delimited UTF-8 under key byte 2A, the tag 5
        /// length-delimited key.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Holds fields from the stream that match none of tags 1 to 5, created only when
        /// GetExtensionObject asks for it.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
