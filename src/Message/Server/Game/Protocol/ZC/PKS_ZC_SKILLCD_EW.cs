/*
 * Holds two required ints, skill_list and skill_cd, as a protobuf-net message. Each is written as
 * a varint under tags 1 and 2.
 */
namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_SKILLCD_EW")]
    public class PKS_ZC_SKILLCD_EW : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_SKILLCD_EW() {}
        
        private int _skill_list;
        /// <summary>
        /// skill_list is a single int, not a repeated field, so each message carries exactly one
        /// value for it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"skill_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skill_list
        {
            get { return _skill_list; }
            set { _skill_list = value; }
        }
        private int _skill_cd;
        /// <summary>
        /// skill_cd is signed, so the field accepts negative values, each of which costs ten bytes
        /// on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skill_cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skill_cd
        {
            get { return _skill_cd; }
            set { _skill_cd = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
