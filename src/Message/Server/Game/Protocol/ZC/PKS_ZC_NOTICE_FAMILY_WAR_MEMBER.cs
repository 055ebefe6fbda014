/*
 * Declares a message with no fields of its own. It encodes to an empty body, so its type alone
 * carries its meaning, and any fields a peer adds are kept in the extension object.
 */
namespace Message.Server.Game.Protocol.ZC {
    using System;
    using ProtoBuf;

    #region Messages
    [Serializable, ProtoContract(Name="PKS_ZC_NOTICE_FAMILY_WAR_MEMBER")]
    public class PKS_ZC_NOTICE_FAMILY_WAR_MEMBER : IExtensible {

        #region Extensible
        #region IExtensible
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
        #endregion
    }
    #endregion
}
