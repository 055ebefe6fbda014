/*
 * Defines a protobuf-net message holding one required int, token, at tag 1, with storage for
 * unknown fields.
 */
using System;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
    [Serializable,ProtoContract(Name = @"PKS_ZC_BACK_TO_BARRACK")]
    public class PKS_ZC_BACK_TO_BARRACK : IExtensible
    {
        private int _token = default(int);
        /// <summary>
        /// TwosComplement writes a plain varint, so token 5 encodes as 08 05 while a negative token
        /// takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.TwosComplement)]
        public int token
        {
            get { return _token; }
            set { _token = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
