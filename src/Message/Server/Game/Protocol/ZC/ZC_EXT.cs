/*
 * Declares protobuf-net message contracts for server-to-client packets: recharge counters, titles,
 * camp honor battle snapshots, endings and rankings, rewards, and several small result or
 * notification packets. Each class is a plain data holder. Its ProtoMember tag numbers define the
 * wire layout, so the tag, not the property name or declaration order, is what must match the
 * peer. Every class implements IExtensible and keeps its own extensionObject, so fields this side
 * does not declare survive a read-and-write round trip. Messages nest: the title list holds title
 * infos, the all-info packet embeds a whole battle notify, and each of the three camp battle
 * packets defines its own RankInfo.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message.Server.Game.Protocol.ZC
{
    /// <summary>
    /// Carries twenty-two int counters with tags 1 through 22 in declaration order; the names are
    /// used as they stand and map one to one onto same-named properties. Because every member is
    /// IsRequired, all twenty-two are written even when zero, so a freshly constructed instance
    /// still serializes to twenty-two fields.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PKS_ZC_VIP_RECHARGE_EXT")]
    public class PKS_ZC_VIP_RECHARGE_EXT: global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing fields hold the values as given; the properties add no checks, so any int,
        /// including a negative one, goes to the wire unchanged.
        /// </summary>
        private int _recharge21;

        private int _recharge22;

        private int _recharge23;

        private int _recharge24;

        private int _recharge25;

        private int _recharge26;

        private int _recharge27;

        private int _recharge28;

        private int _recharge22600;

        private int _recharge22700;

        private int _recharge221000;

        private int _recharge222000;

        private int _recharge2270;

        private int _recharge22140;

        private int _recharge22280;

        private int _recharge22420;

        private int _recharge22560;

        private int _recharge22710;

        private int _recharge221400;

        private int _recharge222800;

        private int _recharge224200;

        private int _recharge227000;
        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare; it stays null
        /// until protobuf-net asks for it with createIfMissing set.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IExtensible
        /// reference; protobuf-net calls it while reading and writing.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Passes the field by ref so the helper can create an extension and store it here on
            // first need; with createIfMissing false it returns the current value, which may be
            // null.
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// TwosComplement writes a plain varint: small non-negative values take one or two bytes,
        /// but a negative int is sign-extended and takes ten bytes, so -1 costs ten bytes where 1
        /// costs one.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"recharge21", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recharge21
        {
            get { return _recharge21; }
            set { _recharge21 = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"recharge22", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recharge22
        {
            get { return _recharge22; }
            set { _recharge22 = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"recharge23", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recharge23
        {
            get { return _recharge23; }
            set { _recharge23 = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"recharge24", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recharge24
        {
            get { return _recharge24; }
            set { _recharge24 = value; }
        }

        [ProtoMember(5, IsRequired = true, Name = @"recharge25", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recharge25
        {
            get { return _recharge25; }
            set { _recharge25 = value; }
        }

        [ProtoMember(6, IsRequired = true, Name = @"recharge26", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recharge26
        {
            get { return _recharge26; }
            set { _recharge26 = value; }
        }

        [ProtoMember(7, IsRequired = true, Name = @"recharge27", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recharge27
        {
            get { return _recharge27; }
            set { _recharge27 = value; }
        }

        [ProtoMember(8, IsRequired = true, Name = @"recharge28", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recharge28
        {
            get { return _recharge28; }
            set { _recharge28 = value; }
        }

        /// <summary>
        /// Tags keep counting up by one regardless of the digits in the property names; changing
        /// any tag number here breaks compatibility with a peer that still uses the old number.
        /// </summary>
        [ProtoMember(9, IsRequired = true, Name = @"recharge22600", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recharge22600
        {
            get { return _recharge22600; }
            set { _recharge22600 = value; }
        }

        [ProtoMember(10, IsRequired = true, Name = @"recharge22700", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recharge22700
        {
            get { return _recharge22700; }
            set { _recharge22700 = value; }
        }

        [ProtoMember(11, IsRequired = true, Name = @"recharge221000", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recharge221000
        {
            get { return _recharge221000; }
            set { _recharge221000 = value; }
        }

        [ProtoMember(12, IsRequired = true, Name = @"recharge222000", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recharge222000
        {
            get { return _recharge222000; }
            set { _recharge222000 = value; }
        }

        [ProtoMember(13, IsRequired = true, Name = @"recharge2270", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recharge2270
        {
            get { return _recharge2270; }
            set { _recharge2270 = value; }
        }

        [ProtoMember(14, IsRequired = true, Name = @"recharge22140", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recharge22140
        {
            get { return _recharge22140; }
            set { _recharge22140 = value; }
        }

        [ProtoMember(15, IsRequired = true, Name = @"recharge22280", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recharge22280
        {
            get { return _recharge22280; }
            set { _recharge22280 = value; }
        }

        [ProtoMember(16, IsRequired = true, Name = @"recharge22420", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recharge22420
        {
            get { return _recharge22420; }
            set { _recharge22420 = value; }
        }

        [ProtoMember(17, IsRequired = true, Name = @"recharge22560", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recharge22560
        {
            get { return _recharge22560; }
            set { _recharge22560 = value; }
        }

        [ProtoMember(18, IsRequired = true, Name = @"recharge22710", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recharge22710
        {
            get { return _recharge22710; }
            set { _recharge22710 = value; }
        }

        [ProtoMember(19, IsRequired = true, Name = @"recharge221400", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recharge221400
        {
            get { return _recharge221400; }
            set { _recharge221400 = value; }
        }

        [ProtoMember(20, IsRequired = true, Name = @"recharge222800", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recharge222800
        {
            get { return _recharge222800; }
            set { _recharge222800 = value; }
        }

        [ProtoMember(21, IsRequired = true, Name = @"recharge224200", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recharge224200
        {
            get { return _recharge224200; }
            set { _recharge224200 = value; }
        }

        [ProtoMember(22, IsRequired = true, Name = @"recharge227000", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recharge227000
        {
            get { return _recharge227000; }
            set { _recharge227000 = value; }
        }
    }

    /// <summary>
    /// One title entry with an Id and an EquipIndex. It serves as the list element in
    /// PKS_ZC_TITLE_LIST and as the single payload of PKS_ZC_UPDATE_TITLE, so a change to its tags
    /// affects both packets.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PKS_ZC_TITLE_INFO")]
    public class PKS_ZC_TITLE_INFO: global::ProtoBuf.IExtensible
    {
        private int _Id;

        private int _EquipIndex;
        private IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Example: Id 5 with EquipIndex 1 encodes as four bytes, a one-byte tag and a one-byte
        /// value for each field; a value of 128 or more needs a second value byte.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"EquipIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int EquipIndex
        {
            get { return _EquipIndex; }
            set { _EquipIndex = value; }
        }
    }

    /// <summary>
    /// Wraps a repeated field of PKS_ZC_TITLE_INFO under tag 1; each element is written as its own
    /// length-prefixed entry carrying that same tag.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PKS_ZC_TITLE_LIST")]
    public class PKS_ZC_TITLE_LIST: global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and created with the instance, so Titles is never null; senders fill it with
        /// Add, and protobuf-net appends decoded entries to this same list when reading.
        /// </summary>
        private readonly List<PKS_ZC_TITLE_INFO> _Titles = new List<PKS_ZC_TITLE_INFO>();
        private IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// No IsRequired here: an empty list writes nothing, and a reader then sees an empty list
        /// rather than null. With no setter, the list instance cannot be replaced, only cleared or
        /// appended to.
        /// </summary>
        [ProtoMember(1, Name = @"Titles", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PKS_ZC_TITLE_INFO> Titles
        {
            get { return _Titles; }
        }
    }

    /// <summary>
    /// Pairs one title entry with a CoverId; tag 1 holds a single nested message despite the plural
    /// property name.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PKS_ZC_UPDATE_TITLE")]
    public class PKS_ZC_UPDATE_TITLE: global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts null; unlike the list fields, nothing allocates it. It holds an instance only
        /// after the setter is called or after a read that contained tag 1.
        /// </summary>
        private PKS_ZC_TITLE_INFO _Titles;

        private int _CoverId;
        private IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = @"Titles", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_TITLE_INFO Titles
        {
            get { return _Titles; }
            set { _Titles = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"CoverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CoverId
        {
            get { return _CoverId; }
            set { _CoverId = value; }
        }
    }

    /// <summary>
    /// Snapshot of a camp honor battle: freedomKillCnt and royalKillCnt plus a list of RankInfo
    /// rows. The same type is embedded whole as battleInfo inside
    /// PKS_ZC_CAMP_HONOR_BATTLE_ALL_INFO, so its tags are shared by both packets.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PKS_ZC_CAMP_HONOR_BATTLE_NOTIFY")]
    public class PKS_ZC_CAMP_HONOR_BATTLE_NOTIFY : global::ProtoBuf.IExtensible
    {
        private int _freedomKillCnt;

        private int _royalKillCnt;
        private IExtension extensionObject;
        /// <summary>
        /// Declared after extensionObject but serialized under tag 3; the order of fields in the
        /// class has no effect on the wire.
        /// </summary>
        private readonly List<PKS_ZC_CAMP_HONOR_BATTLE_NOTIFY.RankInfo> _rankList = new List<PKS_ZC_CAMP_HONOR_BATTLE_NOTIFY.RankInfo>();

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// As a nested type, this is distinct from the RankInfo types in the END and RANK packets,
        /// although all three share the contract name RankInfo; only this one carries a camp field.
        /// </summary>
        [Serializable, ProtoContract(Name = @"RankInfo")]
        public class RankInfo : global::ProtoBuf.IExtensible
        {
            private int _camp;

            private string _name;

            private int _score;

            private int _rank;
        /// <summary>
        /// Each nested RankInfo keeps its own extension store, separate from the outer message's,
        /// so unknown fields inside a row stay with that row.
        /// </summary>
        private IExtension extensionObject;

            ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }

            [ProtoMember(1, IsRequired = true, Name = @"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int camp
            {
                get { return _camp; }
                set { _camp = value; }
            }

            /// <summary>
            /// Strings use DataFormat.Default, which writes their UTF-8 bytes behind a length
            /// prefix.
            /// </summary>
            [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string name
            {
                get { return _name; }
                set { _name = value; }
            }

            [ProtoMember(3, IsRequired = true, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int score
            {
                get { return _score; }
                set { _score = value; }
            }

            [ProtoMember(4, IsRequired = true, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int rank
            {
                get { return _rank; }
                set { _rank = value; }
            }
        }

        /// <summary>
        /// Tags 1 and 2 are always written, so a zero kill count still appears explicitly on the
        /// wire.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"freedomKillCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int freedomKillCnt
        {
            get { return _freedomKillCnt; }
            set { _freedomKillCnt = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"royalKillCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int royalKillCnt
        {
            get { return _royalKillCnt; }
            set { _royalKillCnt = value; }
        }

        /// <summary>
        /// Optional repeated field: rows arrive in the order the sender added them. The rank inside
        /// each row is carried as its own value and is not derived from the row's position.
        /// </summary>
        [ProtoMember(3, Name = @"rankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PKS_ZC_CAMP_HONOR_BATTLE_NOTIFY.RankInfo> rankList
        {
            get { return _rankList; }
        }
    }

    /// <summary>
    /// Combines three ints, score, killCnt and killedCnt, with a full
    /// PKS_ZC_CAMP_HONOR_BATTLE_NOTIFY under tag 4, so one packet carries both sets of values.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PKS_ZC_CAMP_HONOR_BATTLE_ALL_INFO")]
    public class PKS_ZC_CAMP_HONOR_BATTLE_ALL_INFO : global::ProtoBuf.IExtensible
    {
        private int _score;

        private int _killCnt;

        private int _killedCnt;

        /// <summary>
        /// Reference field left null until set; when present, it is written as a nested
        /// length-prefixed message containing the notify's own tags 1 to 3.
        /// </summary>
        private PKS_ZC_CAMP_HONOR_BATTLE_NOTIFY _battleInfo;
        private IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"killCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int killCnt
        {
            get { return _killCnt; }
            set { _killCnt = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"killedCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int killedCnt
        {
            get { return _killedCnt; }
            set { _killedCnt = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"battleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_CAMP_HONOR_BATTLE_NOTIFY battleInfo
        {
            get { return _battleInfo; }
            set { _battleInfo = value; }
        }
    }

    /// <summary>
    /// Final battle result: a score for each camp, one ranking list for each camp, and winnerCamp.
    /// Both lists use the nested END.RankInfo, which has no camp field, so a row's camp follows
    /// only from the list it sits in.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PKS_ZC_CAMP_HONOR_BATTLE_END")]
    public class PKS_ZC_CAMP_HONOR_BATTLE_END : global::ProtoBuf.IExtensible
    {
        private int _freedomScore;

        private int _royalScore;

        private int _winnerCamp;
        private IExtension extensionObject;
        /// <summary>
        /// Both lists are readonly and allocated with the instance, so they are never null, and
        /// reading appends into them.
        /// </summary>
        private readonly List<PKS_ZC_CAMP_HONOR_BATTLE_END.RankInfo> _freedomRankList = new List<PKS_ZC_CAMP_HONOR_BATTLE_END.RankInfo>();

        private readonly List<PKS_ZC_CAMP_HONOR_BATTLE_END.RankInfo> _royalRankList = new List<PKS_ZC_CAMP_HONOR_BATTLE_END.RankInfo>();

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Holds name, score and rank only, tags 1 to 3; it is a different type from the NOTIFY and
        /// RANK RankInfo, and rows cannot be moved between those lists without copying.
        /// </summary>
        [Serializable, ProtoContract(Name = @"RankInfo")]
        public class RankInfo : global::ProtoBuf.IExtensible
        {
            private string _name;

            private int _score;

            private int _rank;
        private IExtension extensionObject;

            ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }

            [ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string name
            {
                get { return _name; }
                set { _name = value; }
            }

            [ProtoMember(2, IsRequired = true, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int score
            {
                get { return _score; }
                set { _score = value; }
            }

            [ProtoMember(3, IsRequired = true, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int rank
            {
                get { return _rank; }
                set { _rank = value; }
            }
        }

        [ProtoMember(1, IsRequired = true, Name = @"freedomScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int freedomScore
        {
            get { return _freedomScore; }
            set { _freedomScore = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"royalScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int royalScore
        {
            get { return _royalScore; }
            set { _royalScore = value; }
        }

        /// <summary>
        /// Tags 3 and 4 lie between the score tags and winnerCamp's tag 5; protobuf-net writes in
        /// tag order, not in the order the properties appear here.
        /// </summary>
        [ProtoMember(3, Name = @"freedomRankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PKS_ZC_CAMP_HONOR_BATTLE_END.RankInfo> freedomRankList
        {
            get { return _freedomRankList; }
        }

        [ProtoMember(4, Name = @"royalRankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PKS_ZC_CAMP_HONOR_BATTLE_END.RankInfo> royalRankList
        {
            get { return _royalRankList; }
        }

        /// <summary>
        /// A plain int; nothing in this class restricts it to particular values.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"winnerCamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int winnerCamp
        {
            get { return _winnerCamp; }
            set { _winnerCamp = value; }
        }
    }

    /// <summary>
    /// Ranking page: uid and camp, a list of RankInfo rows, a separate myRank row, and rankCount.
    /// rankCount is its own field, not rankList.Count, so it can differ from the number of rows
    /// actually sent.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PKS_ZC_CAMP_HONOR_BATTLE_RANK")]
    public class PKS_ZC_CAMP_HONOR_BATTLE_RANK : global::ProtoBuf.IExtensible
    {
        private int _uid;

        private int _camp;

        /// <summary>
        /// Uses the same nested type as the list rows, so the separate myRank entry carries the
        /// full set of uid, name, job, kill, score and rank fields.
        /// </summary>
        private PKS_ZC_CAMP_HONOR_BATTLE_RANK.RankInfo _myRank;

        private int _rankCount;
        private IExtension extensionObject;
        /// <summary>
        /// Allocated with the instance and readonly, like the other lists here; reading into an
        /// instance that already holds rows appends to them.
        /// </summary>
        private readonly List<PKS_ZC_CAMP_HONOR_BATTLE_RANK.RankInfo> _rankList = new List<PKS_ZC_CAMP_HONOR_BATTLE_RANK.RankInfo>();

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// The richest of the three RankInfo types: seven always-written fields, two of them
        /// strings (name and job).
        /// </summary>
        [Serializable, ProtoContract(Name = @"RankInfo")]
        public class RankInfo : global::ProtoBuf.IExtensible
        {
            private int _uid;

            private string _name;

            private string _job;

            private int _killCnt;

            private int _killedCnt;

            private int _score;

            private int _rank;

            /// <summary>
            /// Tags run 1 to 7 in declaration order; the extension store is declared after the
            /// properties but works as it does in the other classes.
            /// </summary>
            [ProtoMember(1, IsRequired = true, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int uid
            {
                get { return _uid; }
                set { _uid = value; }
            }

            [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string name
            {
                get { return _name; }
                set { _name = value; }
            }

            /// <summary>
            /// job is sent as a string, not an int code, so a reader gets the text exactly as the
            /// sender set it.
            /// </summary>
            [ProtoMember(3, IsRequired = true, Name = @"job", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string job
            {
                get { return _job; }
                set { _job = value; }
            }

            [ProtoMember(4, IsRequired = true, Name = @"killCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int killCnt
            {
                get { return _killCnt; }
                set { _killCnt = value; }
            }

            [ProtoMember(5, IsRequired = true, Name = @"killedCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int killedCnt
            {
                get { return _killedCnt; }
                set { _killedCnt = value; }
            }

            [ProtoMember(6, IsRequired = true, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int score
            {
                get { return _score; }
                set { _score = value; }
            }

            [ProtoMember(7, IsRequired = true, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int rank
            {
                get { return _rank; }
                set { _rank = value; }
            }
        private IExtension extensionObject;

            ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }

        [ProtoMember(1, IsRequired = true, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int camp
        {
            get { return _camp; }
            set { _camp = value; }
        }

        /// <summary>
        /// An optional repeated field that writes nothing while empty, unlike the IsRequired fields
        /// around it.
        /// </summary>
        [ProtoMember(3, Name = @"rankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PKS_ZC_CAMP_HONOR_BATTLE_RANK.RankInfo> rankList
        {
            get { return _rankList; }
        }

        /// <summary>
        /// Tag 4 follows the list's tag 3. Being IsRequired, it is always emitted once an instance
        /// is assigned.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"myRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PKS_ZC_CAMP_HONOR_BATTLE_RANK.RankInfo myRank
        {
            get { return _myRank; }
            set { _myRank = value; }
        }

        [ProtoMember(5, IsRequired = true, Name = @"rankCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rankCount
        {
            get { return _rankCount; }
            set { _rankCount = value; }
        }
    }

    /// <summary>
    /// Reward reply: an int result and a list of id/num reward rows.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PKS_ZC_CAMP_HONOR_BATTLE_REWARD")]
    public class PKS_ZC_CAMP_HONOR_BATTLE_REWARD : global::ProtoBuf.IExtensible
    {
        private int _result;
        private IExtension extensionObject;
        /// <summary>
        /// Starts empty and, as an optional repeated field, writes nothing while empty, so a reply
        /// without rewards carries only the result field.
        /// </summary>
        private readonly List<PKS_ZC_CAMP_HONOR_BATTLE_REWARD.RewardItem> _rewards = new List<PKS_ZC_CAMP_HONOR_BATTLE_REWARD.RewardItem>();

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Nested enum whose member values 0, 1 and 2 match their ProtoEnum values. The result
        /// property is an int, so callers compare by casting, for example (int)RESULT.NO_RANK == 2.
        /// </summary>
        [ProtoContract(Name = @"RESULT")]
        public enum RESULT
        {
            [ProtoEnum(Name = @"SUCCESS", Value = 0)] SUCCESS = 0,
            [ProtoEnum(Name = @"ALREADY_TAKEN", Value = 1)] ALREADY_TAKEN = 1,
            [ProtoEnum(Name = @"NO_RANK", Value = 2)] NO_RANK = 2,
        }

        /// <summary>
        /// One reward row: an id and a num, both always written, so each row costs a few varint
        /// bytes plus its length prefix.
        /// </summary>
        [Serializable, ProtoContract(Name = @"RewardItem")]
        public class RewardItem : global::ProtoBuf.IExtensible
        {
            private int _id;

            private int _num;

            [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }

            [ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int num
            {
                get { return _num; }
                set { _num = value; }
            }
        private IExtension extensionObject;

            ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }

        /// <summary>
        /// Declared as int rather than RESULT, so a number outside the enum, such as 3, decodes
        /// without error and is left to the caller to interpret.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Tag 2 holds the repeated reward rows; each row is decoded into a new RewardItem and
        /// appended.
        /// </summary>
        [ProtoMember(2, Name = @"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PKS_ZC_CAMP_HONOR_BATTLE_REWARD.RewardItem> rewards
        {
            get { return _rewards; }
        }
    }

    /// <summary>
    /// Single-result packet. result is a raw int with no enum declared in this class and is always
    /// written, so 0 is sent explicitly.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PKS_ZC_EQUIP_TITLE_FAILED")]
    public class PKS_ZC_EQUIP_TITLE_FAILED : global::ProtoBuf.IExtensible
    {
        private int _result;
        private IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
    }

    /// <summary>
    /// Same shape as PKS_ZC_EQUIP_TITLE_FAILED: equal results give identical bytes, so the packet
    /// type must be known from outside the payload before decoding.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PKS_ZC_ENTER_FAMILY_BAR")]
    public class PKS_ZC_ENTER_FAMILY_BAR : global::ProtoBuf.IExtensible
    {
        private int _result;
        private IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
    }

    /// <summary>
    /// An itemId and count pair under tags 1 and 2, both always written; nothing bounds count, so a
    /// negative count encodes as a ten-byte varint.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PKS_ZC_FAMILY_BAR_ITEM")]
    public class PKS_ZC_FAMILY_BAR_ITEM : global::ProtoBuf.IExtensible
    {
        private int _itemId;

        private int _count;
        private IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
    }

    /// <summary>
    /// Another single int result; like the other result packets, it cannot be told apart from them
    /// by its bytes alone.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PKS_ZC_FACEBOOK_SHARE_REWARD")]
    public class PKS_ZC_FACEBOOK_SHARE_REWARD : global::ProtoBuf.IExtensible
    {
        private int _result;
        private IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
    }

    /// <summary>
    /// Notification with type and index ints under tags 1 and 2. Both are always written, so type 0
    /// with index 0 still serializes to four bytes: a tag byte and a zero byte for each field.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PKS_ZC_RED_PACKET_NOTIFY")]
    public class PKS_ZC_RED_PACKET_NOTIFY : global::ProtoBuf.IExtensible
    {
        private int _type;

        private int _index;
        private IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
    }

}
