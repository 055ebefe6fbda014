/*
 * One row of four required fields: an int at tag 1, a string at tag 2 and ints at tags 3 and 4. It
 * is the element type of the lists in PKS_ZC_FAMILY_WAR_REWARD and PKS_ZC_FAMILY_WAR_SORCE.
 */
using System;
using ProtoBuf;
using Message.Server.Game.Protocol;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, ProtoContract(Name=@"PKS_ZC_FAMILY_WAR_ITEM")]
    public partial class PKS_ZC_FAMILY_WAR_ITEM : IExtensible
    {
        public PKS_ZC_FAMILY_WAR_ITEM()
		{
		
		}
		
		private int _uid;
		private string _name;
		private int _num;
		private int _fid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        /// <summary>
        /// name goes on the wire as length-prefixed UTF-8. If it is never assigned it stays null in
        /// .NET rather than becoming an empty string.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// num and fid are encoded as plain varints, so a negative value takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"fid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fid
        {
            get { return _fid; }
            set { _fid = value; }
        }
		
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
