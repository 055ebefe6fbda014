/*
 * Holds a two-component float vector as a protobuf-net message in which both components are
 * required.
 */
namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_VEC2")]
    public class PKS_ZC_VEC2 : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_VEC2() {}
        
        private float _x;
        /// <summary>
        /// FixedSize writes each float as four raw bytes after a one-byte key, (1&lt;&lt;3)|5 = 13
        /// for x. The whole vector therefore takes ten bytes whatever its values.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float x
        {
            get { return _x; }
            set { _x = value; }
        }
        private float _y;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float y
        {
            get { return _y; }
            set { _y = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
