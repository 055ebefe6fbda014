/*
 * Defines a protobuf-net message holding one required int, result, at tag 1, plus storage for
 * unknown fields.
 */
using System;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
    [Serializable,ProtoContract(Name = @"PKS_ZC_USE_SPEAKER")]
    public class PKS_ZC_USE_SPEAKER : IExtensible
    {
        private int _result = default(int);
        /// <summary>
        /// Written even when zero because it is required, so result 0 encodes as 08 00.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
