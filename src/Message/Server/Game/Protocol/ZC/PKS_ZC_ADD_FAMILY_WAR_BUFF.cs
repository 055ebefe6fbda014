/*
 * Holds one buff entry, with an int at tag 1 and a double at tag 2. It can be serialized on its
 * own and is also the element type of PKS_ZC_FAMILY_WAR_BUFFS.Buffs.
 */
using System;
using ProtoBuf;
using Message.Server.Game.Protocol;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, ProtoContract(Name=@"PKS_ZC_ADD_FAMILY_WAR_BUFF")]
    public partial class PKS_ZC_ADD_FAMILY_WAR_BUFF : IExtensible
    {
        public PKS_ZC_ADD_FAMILY_WAR_BUFF()
		{
		
		}
		
		private int _sort;
		private double _time;
        /// <summary>
        /// IsRequired makes protobuf-net write sort even when it is 0, so a reader always sees tag
        /// 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sort
        {
            get { return _sort; }
            set { _sort = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double time
        {
            get { return _time; }
            set { _time = value; }
        }
		
        /// <summary>
        /// Holds fields this contract doesn't know and is created on demand by GetExtensionObject.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
