/*
 * A protobuf-net message holding a result code plus two required strings, Message and Http, under
 * tags 2 and 3. Result is the nested RESULT enum written as its number, so the wire carries 0, 1
 * or 2 rather than member names.
 */
namespace Message.Server.Barrack.Protocol.Client
{
    using System;

    [Serializable, ProtoBuf.ProtoContract(Name="PKS_BC_CHECK_VERSION")]
    public class PKS_BC_CHECK_VERSION : ProtoBuf.IExtensible
    {
        private Message.Server.Barrack.Protocol.Client.PKS_BC_CHECK_VERSION.RESULT _Result;
        private string _Message;
        private string _Http;
        private ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Returns the lazily created store that protobuf-net uses for tags this class does not
        /// declare, so extra fields from a peer are kept when the message is written back out.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoBuf.ProtoMember(3, IsRequired=true, Name="Http", DataFormat=ProtoBuf.DataFormat.Default)]
        public string Http
        {
            get
            {
                return this._Http;
            }
            set
            {
                this._Http = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired=true, Name="Message", DataFormat=ProtoBuf.DataFormat.Default)]
        public string Message
        {
            get
            {
                return this._Message;
            }
            set
            {
                this._Message = value;
            }
        }

        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="Result", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public Message.Server.Barrack.Protocol.Client.PKS_BC_CHECK_VERSION.RESULT Result
        {
            get
            {
                return this._Result;
            }
            set
            {
                this._Result = value;
            }
        }

        /// <summary>
        /// The wire value comes from each ProtoEnum Value, not from member order. UPDATE_PACKAGE is
        /// listed second yet travels as 2, and UPDATE_PATCH travels as 1.
        /// </summary>
        [ProtoBuf.ProtoContract(Name="RESULT")]
        public enum RESULT
        {
            [ProtoBuf.ProtoEnum(Name="SUCCESS", Value=0)]
            SUCCESS = 0,
            [ProtoBuf.ProtoEnum(Name="UPDATE_PACKAGE", Value=2)]
            UPDATE_PACKAGE = 2,
            [ProtoBuf.ProtoEnum(Name="UPDATE_PATCH", Value=1)]
            UPDATE_PATCH = 1
        }
    }
}
