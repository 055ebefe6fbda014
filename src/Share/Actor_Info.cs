// What the client keeps about one actor in the zone.
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol.ZC;
using Util;

namespace Share
{
    /// <summary>
    /// Holds one actor's identity, looks, flags, stats and lists, with nested types for combo
    /// attacks, control locks and saved buff effects. Buffs are kept privately as Buff objects
    /// built from Buff table rows and matched by instance id. BuffAdd updates or adds a buff,
    /// BuffRemove and ProcessBuffTime destroy buffs, and BuffUpdateStatus replaces the whole set.
    /// Job checks read the Job table row for a job id and use fixed defaults when there is none.
    /// SaveBuff copies each buff's effect rows into SavedBuff.
    /// </summary>
    public class Actor_Info
    {
        public enum QuestWrapStatus
        {
            None,
            Start,
            Process,
        }

        public enum ControlType
        {
            NOTMOVE,
            NOTATTACK,
            NOTSKILL,
            NOTUSEITEM,
        }

        /// <summary>
        /// Active flag and Duration of one control lock. The constructor makes one of these for
        /// every ControlType.
        /// </summary>
        public class ControlInfo
        {
            public bool Active;
            public float Duration;
        }

        public class EffInfo
        {
            public int effType;
            public Data effData;
            public float restTime;
        }

        public class BuffInfo
        {
            public List<EffInfo> effList = new List<EffInfo>();
        }
        /// <summary>
        /// Tracks the combo: ids holds the job's attack skills in order, and CurID is the attack in
        /// use.
        /// </summary>
        public class AttackData
        {
            private List<int> ids = new List<int>();
            private int index;
            public int CurID;
            public int ChargeAttackID;
            public bool IsLongPressed;
            public bool IsNeedCharge;

            /// <summary>
            /// CurID 0 means no skill, which gives null.
            /// </summary>
            public Data CurData { get { return CurID == 0 ? null : DataListManager.inst.GetData("Skill", CurID); } }

            /// <summary>
            /// True when the combo is at its first attack, and false when the list is empty.
            /// </summary>
            public bool IsFirAttackID { get { return ids.Count > 0 && CurID == ids[0]; } }

            // The Job row lists the combo's attack skill ids in AttackList (':'-separated) and the
            // charge attack in ChargeAttack.
            public void InitList(Actor_Info info)
            {
                ids.Clear();
                Data job = DataListManager.inst.GetData("Job", info.jobID);
                if (job != null)
                {
                    // Empty pieces are skipped, so "1:2:" gives ids 1 and 2.
                    foreach (string e in job.GetString("AttackList").Split(':'))
                    {
                        if (e.Length > 0)
                            ids.Add(ZALVEROUtil.ToInt(e));
                    }
                    // Without a job row, ids stays empty and ChargeAttackID keeps its earlier
                    // value.
                    ChargeAttackID = job.GetInt("ChargeAttack");
                }
                BackToFirID();
            }

            public int GetNextID()
            {
                if (ids.Count == 0)
                    return 0;
                // Returns the id after CurID and wraps around. With ids 11,12,13 and CurID 13, the
                // index becomes 0 and the result is 11. A CurID not in the list gives IndexOf -1,
                // so the result is also the first id. CurID itself is not changed here.
                index = (ids.IndexOf(CurID) + 1) % ids.Count;
                return ids[index];
            }

            public void BackToFirID()
            {
                index = 0;
                // An empty combo leaves CurID at 0.
                CurID = ids.Count > 0 ? ids[0] : 0;
            }
        }

        public ActorType type = ActorType.NONE;
        public int id;
        public int uid;
        public string name = string.Empty;
        public string jobID = string.Empty;
        public string Job = string.Empty;
        public string Race = string.Empty;
        public string sex = "M";
        public int level;
        public int hp;
        public int power;
        public int rank;
        public int petId;
        public ulong pet_uid;
        public int owner_instance_id;
        public int pose_id;
        public int titleID;
        public int FamilyID;
        public int gemId;
        public int hairId, hairColorId, eyeId, headTopId, headMiddleId, headBottomId, weaponBL, weaponBR, mountId, rootId;
        public int SavedMountID = -1;
        public float lookAngle, initAngle, OringinLookAngle;
        public float radius;
        public double life, elapsed_life;
        public string hudIcon = string.Empty;
        public string atlasName = string.Empty;
        public string atksound = string.Empty;
        public CampType Camp;
        public MarkType mark;
        public Vec2 cPos = new Vec2();
        public Vec2 dPos = new Vec2();
        public bool isPc, isPet, isAPC, isBoss, isDerive, IsWorldBoss;
        public bool isCanHit = true;
        public bool IsTrigger, IsGoods, IsFlag;
        public bool IsBorn, IsFlying, IsMounting, IsObserver, IsAutoHunt;
        public bool IsMonster { get { return type == ActorType.MONSTER; } }
        public bool isWeddingModel { get { return type == ActorType.WEDDINGCHAR; } }
        /// <summary>
        /// The actor counts as dizzy while any buff's row has Type FC.
        /// </summary>
        public bool IsDizzy { get { return buffs.Exists(b => b.Info.GetString("Type") == "FC"); } }
        public int PlaySkillStatus = -1;
        public QuestWrapStatus WrapInfo = QuestWrapStatus.None;
        public PKS_ZC_CHARACTER_SKILL SavedSkillMsg;
        public Nature nature = new Nature();
        public ZooStat stat = new ZooStat();
        public Currencies currencies = new Currencies();
        public List<int> questList = new List<int>();
        public List<ulong> fightMountIDList = new List<ulong>();
        public AttackData AttackInfo = new AttackData();
        public List<BuffInfo> SavedBuff = new List<BuffInfo>();
        public Dictionary<ControlType, ControlInfo> ControlAction = new Dictionary<ControlType, ControlInfo>();
        private List<Buff> buffs = new List<Buff>();

        public Actor_Info()
        {
            // Every ControlType gets an entry up front, so SetControlInfo can index without
            // checking.
            foreach (ControlType t in System.Enum.GetValues(typeof(ControlType)))
                ControlAction[t] = new ControlInfo();
        }

        public Data VIPData
        {
            get
            {
                int vip;
                stat.TryGetValue("VIP", out vip);
                return DataListManager.inst.GetData("VIP", vip);
            }
        }

        public void SetControlInfo(ControlType type, float duration, bool active)
        {
            // The type must be one of the enum's values, since only those entries exist.
            ControlAction[type].Duration = duration;
            ControlAction[type].Active = active;
        }

        private static Data JobData(string jobID)
        {
            return DataListManager.inst.GetData("Job", jobID);
        }

        public string GetSex(string jobID)
        {
            Data d = JobData(jobID);
            // Gender is compared case-insensitively. Anything other than W, or a missing Job row,
            // counts as M.
            return d != null && d.GetString("Gender").ToUpper() == "W" ? "W" : "M";
        }

        public string GetJob(string jobID)
        {
            Data d = JobData(jobID);
            // Without a Job row the job id itself is returned.
            return d != null ? d.GetString("type") : jobID;
        }

        public string GetJobItem(string jobID)
        {
            return GetJob(jobID);
        }

        // sexLimit: 0 any, 1 men, 2 women.
        public bool CheckGender(string jobID, int sexLimit)
        {
            // Compares "limit is men" with "actor is M". For example, limit 2 for a W job gives
            // false == false, which is true. Any value other than 0 or 1 acts like women.
            return sexLimit == 0 || (sexLimit == 1) == (GetSex(jobID) == "M");
        }

        // jobLimit: empty or "0" for any job, else the ':'-separated job types that may use it.
        public bool CheckJobLimit(string jobLimit)
        {
            if (string.IsNullOrEmpty(jobLimit) || jobLimit == "0")
                return true;
            // Matches this actor's own job type against the list, so the limit "A:B" passes a job
            // whose type is B.
            return System.Array.IndexOf(jobLimit.Split(':'), GetJob(jobID)) >= 0;
        }

        public int GetBuffCount()
        {
            return buffs.Count;
        }

        public Buff GetBuffByIndex(int index)
        {
            // An out-of-range index gives null instead of throwing.
            return index >= 0 && index < buffs.Count ? buffs[index] : null;
        }

        public void BuffClear()
        {
            // Each buff is destroyed before the list is emptied.
            foreach (Buff b in buffs)
                b.Destroy();
            buffs.Clear();
        }

        public void BuffAdd(PKS_ZC_BUFF packet)
        {
            Data data = DataListManager.inst.GetData("Buff", packet.id);
            // Packets for ids missing from the Buff table are dropped.
            if (data == null)
                return;
            // A known instance id updates that buff in place instead of adding a second one.
            Buff old = buffs.Find(b => b.Packet.InstanceID == packet.buff_instanceid);
            if (old != null)
                old.UpdatePacket(packet);
            else
                buffs.Add(new Buff(packet, data));
        }

        public void BuffRemove(uint instanceId)
        {
            Buff old = buffs.Find(b => b.Packet.InstanceID == instanceId);
            if (old != null)
            {
                old.Destroy();
                buffs.Remove(old);
            }
        }

        public void BuffUpdateStatus(List<PKS_ZC_BUFF_ITEM> items, int ownerId, Actor owner)
        {
            // Replaces everything: all current buffs are destroyed, then each item is rebuilt as a
            // buff packet and added. Items sharing a Uid therefore merge into one buff.
            BuffClear();
            foreach (PKS_ZC_BUFF_ITEM item in items)
            {
                PKS_ZC_BUFF p = new PKS_ZC_BUFF();
                p.buff_instanceid = item.Uid;
                p.owner_instance_id = ownerId;
                p.id = item.Id;
                p.remnanttime = item.Time;
                p.hold_time = item.HoldingTime;
                BuffAdd(p);
            }
        }

        public void ProcessBuffTime(float deltaTime, int ownerId)
        {
            // Walks backwards so RemoveAt does not shift buffs that are still to be checked.
            // Process returning true ends the buff.
            for (int i = buffs.Count - 1; i >= 0; i--)
            {
                if (buffs[i].Process(deltaTime))
                {
                    buffs[i].Destroy();
                    buffs.RemoveAt(i);
                }
            }
        }

        // Keeps the buffs' effects while the actor object is rebuilt (RecoverBuff plays them again).
        public void SaveBuff()
        {
            SavedBuff.Clear();
            foreach (Buff b in buffs)
            {
                BuffInfo info = new BuffInfo();
                Data eff = null;
                // Properties are visited in the row's order. An EffID key picks the Effect row,
                // and a later EffType key adds an effect using that row with the buff's LifeTime.
                // An EffType seen before any EffID is skipped.
                b.Info.Foreach(prop =>
                {
                    if (prop.Key.Contains("EffID"))
                        eff = DataListManager.inst.GetData("Effect", prop.Value.ToString());
                    else if (prop.Key.Contains("EffType") && eff != null)
                        info.effList.Add(new EffInfo { effType = ZALVEROUtil.ToInt(prop.Value.ToString()), effData = eff, restTime = b.Packet.LifeTime });
                });
                // A buff with no effects still adds an empty BuffInfo, keeping one entry per buff.
                SavedBuff.Add(info);
            }
        }
    }
}
