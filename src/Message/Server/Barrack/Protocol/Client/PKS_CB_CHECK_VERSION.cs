/*
 * A protobuf-net message carrying one required string, Version, under tag 1, with an extension
 * store so unknown tags survive a read and re-write.
 */
namespace Message.Server.Barrack.Protocol.Client
{
    using System;

    [Serializable, ProtoBuf.ProtoContract(Name="PKS_CB_CHECK_VERSION")]
    public class PKS_CB_CHECK_VERSION : ProtoBuf.IExtensible
    {
        private string _Version;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Written as a length-delimited UTF-8 string; nothing here checks or parses the text.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="Version", DataFormat=ProtoBuf.DataFormat.Default)]
        public string Version
        {
            get
            {
                return this._Version;
            }
            set
            {
                this._Version = value;
            }
        }
    }
}
