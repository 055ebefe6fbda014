/*
 * Protobuf-net message with one required integer, teamType, at field 1.
 */
using System;
using ProtoBuf;

namespace Message.Server.Game.Protocol.CZ
{
    [Serializable]
    [ProtoContract(Name = "PKS_CZ_CREATE_TEAM")]
    public class PKS_CZ_CREATE_TEAM : IExtensible
    {
        private int _teamType;
        [ProtoMember(1, IsRequired = true, Name = "teamType", DataFormat = DataFormat.TwosComplement)]
        public int teamType
        {
            get { return _teamType; }
            set { _teamType = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so this accessor is reachable only through an
        /// IExtensible reference, not as a member of the class.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
