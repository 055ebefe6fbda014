/*
 * Holds an id, a name and a score for each of two sides at tags 1 to 6, a required int at tag 7,
 * and two lists of PKS_ZC_FAMILY_WAR_ITEM rows at tags 8 and 9. protobuf-net writes members in tag
 * order, so obsercerCount, though declared last, still goes out before Sources and Count. The
 * lists are optional and vanish from the stream when empty, while every scalar is written even
 * when it holds its default.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Message.Server.Game.Protocol;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, ProtoContract(Name=@"PKS_ZC_FAMILY_WAR_SORCE")]
    public partial class PKS_ZC_FAMILY_WAR_SORCE : IExtensible
    {
        public PKS_ZC_FAMILY_WAR_SORCE()
		{
		
		}
		
		/// <summary>
		/// The ints default to 0 and the two names to null until they are set.
		/// </summary>
		private int _fid1;
		private string _fname1;
		private int _source1;
		private int _fid2;
		private string _fname2;
		private int _source2;
		/// <summary>
		/// Both lists are built with the object and have no setter, so they are never null. Callers
		/// fill them in place, and a read adds the decoded rows to whatever the lists already hold.
		/// </summary>
		private readonly List<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_WAR_ITEM> _Sources = new List<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_WAR_ITEM>();
		private readonly List<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_WAR_ITEM> _Count = new List<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_WAR_ITEM>();
		private int _obsercerCount;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"fid1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fid1
        {
            get { return _fid1; }
            set { _fid1 = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"fname1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string fname1
        {
            get { return _fname1; }
            set { _fname1 = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"source1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int source1
        {
            get { return _source1; }
            set { _source1 = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"fid2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fid2
        {
            get { return _fid2; }
            set { _fid2 = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"fname2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string fname2
        {
            get { return _fname2; }
            set { _fname2 = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"source2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int source2
        {
            get { return _source2; }
            set { _source2 = value; }
        }
        [global::ProtoBuf.ProtoMember(8, Name=@"Sources", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_WAR_ITEM> Sources
        {
            get { return _Sources; }
        }
        /// <summary>
        /// This Count is a list of rows, a different member from the int Count in
        /// PKS_ZC_FAMILY_WAR_REWARD, so code that copies between the two messages can't assign one
        /// to the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name=@"Count", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_WAR_ITEM> Count
        {
            get { return _Count; }
        }
        
        /// <summary>
        /// Tag 7 sits between the name/score fields and the lists. Renumbering it would break
        /// compatibility with peers that expect the value at 7.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"obsercerCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int obsercerCount
        {
            get { return _obsercerCount; }
            set { _obsercerCount = value; }
        }
		
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
