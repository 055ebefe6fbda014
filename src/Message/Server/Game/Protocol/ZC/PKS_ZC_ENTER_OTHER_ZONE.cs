/*
 * Points the client at another server endpoint by sending an IP string, a port and an int named
 * CAPTCHA, all required. protobuf-net writes the string as length-prefixed UTF-8 and the two ints
 * as plain varints, where any negative value takes ten bytes.
 */
using System;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PKS_ZC_ENTER_OTHER_ZONE")]
    public class PKS_ZC_ENTER_OTHER_ZONE : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_ENTER_OTHER_ZONE() { }

        private string _ip;
        private int _port;
        /// <summary>
        /// Carried as an opaque int; nothing in this class checks or derives it.
        /// </summary>
        private int _CAPTCHA;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int port
        {
            get { return _port; }
            set { _port = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"CAPTCHA", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CAPTCHA
        {
            get { return _CAPTCHA; }
            set { _CAPTCHA = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
  }
