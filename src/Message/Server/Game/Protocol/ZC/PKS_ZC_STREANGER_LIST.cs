/*
 * Defines a protobuf-net message with a required int uid at tag 1 and a repeated list of nested
 * STRANGER_INFO records at tag 2. Each nested record carries its own required uid, level and
 * online fields and its own unknown-field slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
    [Serializable,ProtoContract(Name = @"PKS_ZC_STREANGER_LIST")]
    public class PKS_ZC_STREANGER_LIST : IExtensible
    {
        private int _uid = default(int);
        [ProtoMember(1, IsRequired = true, Name = @"uid", DataFormat = DataFormat.TwosComplement)]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        /// <summary>
        /// Each list element is written as its own length-delimited tag-2 entry; the list is
        /// readonly with no setter, so deserialization appends to this instance, and an empty list
        /// emits no bytes.
        /// </summary>
        private readonly List<PKS_ZC_STREANGER_LIST.STRANGER_INFO> _strangerList = new List<PKS_ZC_STREANGER_LIST.STRANGER_INFO>();
        [ProtoMember(2, Name = @"strangerList", DataFormat = DataFormat.Default)]
        public List<PKS_ZC_STREANGER_LIST.STRANGER_INFO> strangerList
        {
            get { return _strangerList; }
        }

        /// <summary>
        /// Tag numbers here are scoped to this nested contract, so its tags 1 to 3 do not clash
        /// with the outer message's tags 1 and 2.
        /// </summary>
        [Serializable,ProtoContract(Name = @"STRANGER_INFO")]
        public class STRANGER_INFO : IExtensible
        {
            private int _uid = default(int);
            [ProtoMember(1, IsRequired = true, Name = @"uid", DataFormat = DataFormat.TwosComplement)]
            public int uid
            {
                get { return _uid; }
                set { _uid = value; }
            }

            private int _level = default(int);
            [ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
            public int level
            {
                get { return _level; }
                set { _level = value; }
            }

            private bool _online = default(bool);
            /// <summary>
            /// Inside the nested record, online true encodes as 18 01.
            /// </summary>
            [ProtoMember(3, IsRequired = true, Name = @"online", DataFormat = DataFormat.Default)]
            public bool online
            {
                get { return _online; }
                set { _online = value; }
            }

            private IExtension extensionObject;

            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
