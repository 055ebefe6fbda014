// One skill the player has (or can learn), with its
// Skill row. A combo skill's id is its two basic ids, id1 * 10000 + id2 (id1 < id2).
using DataProperty;

namespace Share
{
    public class SkillInfo
    {
        /// <summary>
        /// Multiplier that packs two basic ids into one combo id; it round-trips only for id2 below
        /// 10000.
        /// </summary>
        private const int ComboBase = 10000;

        public int skillID;
        public int Level;
        public int BreakLevel;
        public int Slot;
        public int UnLockLevel;
        public bool IsLocked;
        public bool IsOnCD;
        public bool LevelUpGoldPass, LevelUpLevelPass, LevelUpMaxPass, UpgradePass;
        public Data Info;

        /// <summary>
        /// Level 1, break level 0 and slot -1, which IsEquipped treats as not equipped.
        /// </summary>
        public SkillInfo(int id) : this(id, 1, 0, -1) { }

        public SkillInfo(int id, int level, int breakLevel, int slot)
        {
            skillID = id;
            Level = level;
            BreakLevel = breakLevel;
            Slot = slot;
            // Info is null when no Skill row exists; the Str, Int and Float helpers then return
            // empty, 0 or 0f instead of throwing.
            Info = DataListManager.inst.GetData("Skill", id);
            // Copied once at construction; later table changes do not update UnLockLevel.
            UnLockLevel = OpenLevel;
        }

        private string Str(string column) { return Info != null ? Info.GetString(column) : string.Empty; }

        private int Int(string column) { return Info != null ? Info.GetInt(column) : 0; }

        private float Float(string column) { return Info != null ? Info.GetFloat(column) : 0f; }

        public string skillName { get { return Str("SkillName"); } }
        public string icon { get { return Str("icon"); } }
        public string AtlasName { get { return Str("AtlasName"); } }
        public string Description { get { return Str("Desc"); } }
        public string Note { get { return Str("Note"); } }
        public string Start { get { return Str("Start"); } }
        public string SkillType { get { return Str("SkillType"); } }
        public int isNeedTarget { get { return Int("IsNeedTarget"); } }
        public int Pan { get { return Int("Pan"); } }
        public float CastRange { get { return Float("CastRange"); } }
        public string totalCooltime { get { return Str("CoolTime"); } }
        public int OpenLevel { get { return Int("OpenLevel"); } }
        public int MaxLevel { get { return Int("MaxLevel"); } }
        public int UpgradeItemID { get { return Int("UpgradeItemID"); } }
        public int UpgradeNeedNum { get { return Int("UpgradeNeedNum"); } }
        public bool IsUltimate { get { return Int("IsUltimate") == 1; } }
        public bool IsMedicine { get { return Str("SkillType") == "Medicine"; } }
        /// <summary>
        /// Only slots 0 up to PLAYER.MaxEquipSlots - 1 count as equipped.
        /// </summary>
        public bool IsEquipped { get { return Slot >= 0 && Slot < PLAYER.MaxEquipSlots; } }

        public static bool IsComboSkill(int id)
        {
            // Any id of at least ComboBase * 1000 = 10,000,000 counts as a combo.
            return id >= ComboBase * 1000;
        }

        public static int CalComboSkillID(int id1, int id2)
        {
            // The smaller id always goes first, so the order of the arguments doesn't matter.
            // Example: (205, 103) and (103, 205) both give 1030205.
            return id1 < id2 ? id1 * ComboBase + id2 : id2 * ComboBase + id1;
        }

        public static void GetBasicIDsFromComboSkillID(int comboID, out int id1, out int id2)
        {
            // Example: 1030205 splits into 103 and 205.
            id1 = comboID / ComboBase;
            id2 = comboID % ComboBase;
        }

        // The Job row lists its basic skills in Skills (':'-separated ids).
        public static int[] GetBasicSkillIDsByJob(string jobName)
        {
            Data job = DataListManager.inst.GetData("Job", jobName);
            if (job == null || string.IsNullOrEmpty(job.GetString("Skills")))
                return new int[0];
            return System.Array.ConvertAll(job.GetString("Skills").Split(':'), ZALVEROUtil.ToInt);
        }
    }
}
