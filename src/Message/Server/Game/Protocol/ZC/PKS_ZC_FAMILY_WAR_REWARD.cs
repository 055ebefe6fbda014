/*
 * Holds two name/score pairs at tags 1 to 4 and four repeated lists at tags 5 to 8. Tags 5 and 6
 * carry PKS_ZC_FAMILY_WAR_ITEM rows, tags 7 and 8 carry PKS_ZC_REWARD_ITEM rows, and tags 9 to 11
 * hold three more required ints. Every scalar member is required and is always written, while the
 * lists are optional and disappear from the stream when they are empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Message.Server.Game.Protocol;

namespace Message.Server.Game.Protocol.ZC
{
    [global::System.Serializable, ProtoContract(Name=@"PKS_ZC_FAMILY_WAR_REWARD")]
    public partial class PKS_ZC_FAMILY_WAR_REWARD : IExtensible
    {
        public PKS_ZC_FAMILY_WAR_REWARD()
		{
		
		}
		
		/// <summary>
		/// fname1 and fname2 stay null until they are assigned, while the int fields default to 0.
		/// </summary>
		private string _fname1;
		private int _source1;
		private string _fname2;
		private int _source2;
		/// <summary>
		/// The four lists are created with the object and exposed without setters. Callers add to
		/// them in place, and deserialization appends into them rather than replacing them.
		/// </summary>
		private readonly List<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_WAR_ITEM> _SourceItems = new List<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_WAR_ITEM>();
		private readonly List<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_WAR_ITEM> _CountItems = new List<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_WAR_ITEM>();
		/// <summary>
		/// Both reward lists hold PKS_ZC_REWARD_ITEM elements, and each element is written as a
		/// nested length-delimited message under its own tag, 7 or 8.
		/// </summary>
		private readonly List<Message.Server.Game.Protocol.ZC.PKS_ZC_REWARD_ITEM> _SourceRewards = new List<Message.Server.Game.Protocol.ZC.PKS_ZC_REWARD_ITEM>();
		private readonly List<Message.Server.Game.Protocol.ZC.PKS_ZC_REWARD_ITEM> _WarRewards = new List<Message.Server.Game.Protocol.ZC.PKS_ZC_REWARD_ITEM>();
		private int _Source;
		private int _Count;
		private int _IsWin;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"fname1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string fname1
        {
            get { return _fname1; }
            set { _fname1 = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"source1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int source1
        {
            get { return _source1; }
            set { _source1 = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"fname2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string fname2
        {
            get { return _fname2; }
            set { _fname2 = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"source2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int source2
        {
            get { return _source2; }
            set { _source2 = value; }
        }
        /// <summary>
        /// Each element of SourceItems goes out under tag 5 as a separate embedded message, so two
        /// rows produce two tag-5 entries in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"SourceItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_WAR_ITEM> SourceItems
        {
            get { return _SourceItems; }
        }
        [global::ProtoBuf.ProtoMember(6, Name=@"CountItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_WAR_ITEM> CountItems
        {
            get { return _CountItems; }
        }
        [global::ProtoBuf.ProtoMember(7, Name=@"SourceRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Message.Server.Game.Protocol.ZC.PKS_ZC_REWARD_ITEM> SourceRewards
        {
            get { return _SourceRewards; }
        }
        [global::ProtoBuf.ProtoMember(8, Name=@"WarRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Message.Server.Game.Protocol.ZC.PKS_ZC_REWARD_ITEM> WarRewards
        {
            get { return _WarRewards; }
        }
        /// <summary>
        /// Source and Count here are single ints, separate from the per-row num values in the
        /// lists, and the code does not check that they agree.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"Source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Source
        {
            get { return _Source; }
            set { _Source = value; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Count
        {
            get { return _Count; }
            set { _Count = value; }
        }
        /// <summary>
        /// IsWin is an int rather than a bool, so any value fits, and the class does not limit it
        /// to 0 or 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"IsWin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int IsWin
        {
            get { return _IsWin; }
            set { _IsWin = value; }
        }
		
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
