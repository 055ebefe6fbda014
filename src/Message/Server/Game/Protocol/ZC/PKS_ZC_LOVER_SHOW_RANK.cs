/*
 * Defines the lover ranking reply: PKS_LoverCharacterRankInfo describes one ranked couple, and
 * PKS_ZC_LOVER_SHOW_RANK carries a list of those entries plus one separate entry in myRankInfo. On
 * deserialization protobuf-net builds the outer message, then for each repeated tag-1 record
 * creates a rank-info object and appends it to rank_info_list, while tag 2 becomes myRankInfo.
 * Each nested entry is written as a length-delimited submessage inside the outer one.
 */
#pragma warning disable 1591

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_LoverCharacterRankInfo")]
    public partial class PKS_LoverCharacterRankInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each rank entry holds both partners side by side: fields ending in 1 describe one
        /// partner and fields ending in 2 the other, then happinessValue and rankNum describe the
        /// pair.
        /// </summary>
        public PKS_LoverCharacterRankInfo() {}
        
        private int _uid1;
        /// <summary>
        /// Tags alternate between the sides, uid1 on 1 and uid2 on 2, names on 3 and 4, camps on 5
        /// and 6, levels on 7 and 8, jobs on 9 and 10; a new member needs an unused tag, 13 or
        /// higher.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uid1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int uid1
        {
            get { return _uid1; }
            set { _uid1 = value; }
        }
        
        private int _uid2;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"uid2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int uid2
        {
            get { return _uid2; }
            set { _uid2 = value; }
        }
        
        private string _name1;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name1
        {
            get { return _name1; }
            set { _name1 = value; }
        }
        
        private string _name2;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"name2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name2
        {
            get { return _name2; }
            set { _name2 = value; }
        }
        
        private int _camp1;
        /// <summary>
        /// camp1 and camp2 are plain ints with no enum, so this class attaches no names to camp
        /// numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"camp1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int camp1
        {
            get { return _camp1; }
            set { _camp1 = value; }
        }
        
        private int _camp2;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"camp2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int camp2
        {
            get { return _camp2; }
            set { _camp2 = value; }
        }
        
        private int _level1;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"level1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level1
        {
            get { return _level1; }
            set { _level1 = value; }
        }
        
        private int _level2;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"level2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level2
        {
            get { return _level2; }
            set { _level2 = value; }
        }
        
        private string _job1;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"job1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string job1
        {
            get { return _job1; }
            set { _job1 = value; }
        }
        
        private string _job2;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"job2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string job2
        {
            get { return _job2; }
            set { _job2 = value; }
        }
        
        private int _happinessValue;
        /// <summary>
        /// happinessValue and rankNum describe the couple as a whole and are the only fields
        /// without a 1 or 2 suffix.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"happinessValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int happinessValue
        {
            get { return _happinessValue; }
            set { _happinessValue = value; }
        }
        
        private int _rankNum;
        /// <summary>
        /// rankNum on tag 12 has the one-byte key 0x60; a rank of 1 encodes as 0x60 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"rankNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rankNum
        {
            get { return _rankNum; }
            set { _rankNum = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PKS_ZC_LOVER_SHOW_RANK")]
    public partial class PKS_ZC_LOVER_SHOW_RANK : global::ProtoBuf.IExtensible
    {
        public PKS_ZC_LOVER_SHOW_RANK() {}
        
        /// <summary>
        /// The list is created once and is readonly with only a getter, so protobuf-net appends
        /// decoded entries to this instance instead of replacing it; callers fill it with Add
        /// rather than assigning a new list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PKS_LoverCharacterRankInfo> _rank_info_list = new global::System.Collections.Generic.List<PKS_LoverCharacterRankInfo>();
        /// <summary>
        /// Unlike the other members this one is not marked required: an empty list writes nothing,
        /// and each entry is sent as its own tag-1 record, so three couples produce three repeated
        /// records.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"rank_info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PKS_LoverCharacterRankInfo> rank_info_list
        {
            get { return _rank_info_list; }
        }
  
        private PKS_LoverCharacterRankInfo _myRankInfo;
        /// <summary>
        /// myRankInfo starts as null and is held apart from rank_info_list; nothing here links it
        /// to any entry in the list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"myRankInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_LoverCharacterRankInfo myRankInfo
        {
            get { return _myRankInfo; }
            set { _myRankInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

#pragma warning restore 1591
