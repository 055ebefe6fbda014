/*
 * Holds the PLAYER class's nested enums and data types for chat channels, dungeon victory and star
 * conditions, rewards, equipment display and skill inventory, plus a few helpers. The skill
 * inventory helpers check SkillInventoryMode and either read the normal loadout or the arena (PVP)
 * one, then send changes through NET.GAME_REQ. SetPrayMonsterInfo fills PrayMonsterSlot from a
 * string of per-slot flags and marks the pray panel as used. CompareCardInfo is a comparison for
 * sorting cards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using DataProperty;

public static partial class PLAYER
{
    /// <summary>
    /// Chooses which loadout the skill inventory helpers read and write: the normal one or the
    /// arena (JJC) one.
    /// </summary>
    public enum InventoryMode
    {
        /// <summary>
        /// The helpers below only test for Normal, so both JJC and Whole take the arena branch.
        /// </summary>
        Normal = 0,
        JJC = 1,
        Whole = 2,
    }

    // 加载祈祷怪物信息
    public static void SetPrayMonsterInfo(string str)
    {
        // Null or empty input returns before any slot or panel state is touched.
        if(str == null || str == string.Empty)
            return;

        // Each character stands for the slot at its index, and '1' marks a filled slot. For
        // example "010" leaves slots 0 and 2 empty and fills slot 1. Existing slots are updated in
        // place and missing ones are created. Slots past the end of the string keep their old
        // state, and AlreadyPrayed is only ever set to true here.
        char[] cArray = str.ToArray();
        for (int i = 0; i < cArray.Length; i++)
        {
            if (PrayMonsterSlot.ContainsKey(i))
            {
                PrayMonsterSlot[i].empty = cArray[i] == '1' ? false : true;
            }
            else
            {
                PrayMonsterSlotInfo n = new PrayMonsterSlotInfo();
                n.empty = cArray[i] == '1' ? false : true;
                PrayMonsterSlot.Add(i, n);
            }
            // 这是标志已经开启了祈祷
            if (!PrayMonsterSlot[i].empty)
                UI.GetPanel<Panel_WonderLandPray>().AlreadyPrayed = true;
        }
    }

    public enum ChannelType
    {
        AccountIn = 0,
        AllIn = 1,
        TeamIn = 2,
        TeamOut = 3,
        FamilyIn = 4,
        FamilyOut = 5,
        CampIn = 6,
        CampOut = 7,
        MapIn = 8,
        MapOut = 9,
        AllOut = 10,
    }

    public enum LogChannelState
    {
        Error = 0,
        Processing = 1,
        Done = 2,
        NotLogin = 3,
    }

    public class ChannelMsg
    {
        public ChannelType Type;
        /// <summary>
        /// Param stays null until a caller sets it.
        /// </summary>
        public string Param;
        public ChannelMsg(ChannelType type)
        {
            Type = type;
        }
    }

    public class ChatInfo
    {
        public int Id;
        public int Points;
        public int PointsForMe;
        public ChatInfo(int id, int points, int pointsForMe)
        {
            Id = id;
            Points = points;
            PointsForMe = pointsForMe;
        }
    }

    //控制货币刷新消息
    public class RefreshEvent
    {
        public CurrenciesType Type;
        /// <summary>
        /// Callbacks keyed by an int id. Each takes two ints.
        /// </summary>
        public Dictionary<int, Action<int, int>> TaskDic = new Dictionary<int, Action<int, int>>();
    }

    //促销活动物品
    public class PromotionGoods
    {
        public int Id;
        public int OriginPrice;
        public int NowPrice;
        public DateTime StartTime;
        public DateTime EndTime;
    }

    //通关信息
    public class PassDungeonInfo
    {
        public int StageID;
        public int StarNum;

        public PassDungeonInfo(int stageID, int starNum)
        {
            StageID = stageID;
            StarNum = starNum;
        }
    }

    public class ConditionRes
    {
        /// <summary>
        /// Defaults to 1 until a caller sets it.
        /// </summary>
        public int Res = 1;
    }




    #region DungeonLogic
    public enum DungeonMode
    {
        None = 0,
        Dungeon = 1,
        WonderLand = 2,
        Arena = 3,
        Runfor = 4,
        TeamBoss = 5,
        BattleData = 6
    }

    public delegate void LevelUpCB();

    #region Logic Point
    private class DungeonPoint
    {
        public Vector3 point;
        public bool isArrived;
    }
    #endregion

    #endregion

    #region EquipReInforceStatus
    public class EquipReInforceStatus
    {
        /// <summary>
        /// Three sets of six flags, all false until set.
        /// </summary>
        public bool[] Active = new bool[6];
        public bool[] EffActive = new bool[6];
        public bool[] EffFireActive = new bool[6];
    }
    #endregion

    #region Equip Infomation Display
    public class EquipInfo
    {
        public int BasicScore;
        public int EquipScore;
        public ulong Uid;
        public EquipInfo(int basicScore, int equipScore, ulong uid)
        {
            BasicScore = basicScore;
            EquipScore = equipScore;
            Uid = uid;
        }
    }
    #endregion

    #region VictoryConditionType
    public enum VictoryConditionType
    {
        Damage = 1,
        Killl = 2,
        Survival = 3,
    }

    public enum StarConditionType
    {
        Time = 1,
        RestBlood = 2,
        CriticalTime = 3,
        Dodge = 4,
        HitRate = 5,
        BeenCriticalTime = 6,
    }

    public class RewardInfo
    {
        public enum RewardType
        {
            NONE = 0,
            EXP = 1, //经验
            PHYSICAL = 2, //体力
            GOLD = 3, //铜钱
            DIAMOND = 4, //铂金石（RMB）
            PRESTIGE = 5, //声望
            VIRTUE = 6, //功德
            WISDOM = 7, //悟性
            WONDERLAND_COIN = 36,//仙境币
            JJC_COIN = 37,//竞技场币
            FASHION = 14,//时装
            CAMP_COIN = 38,//社团币
            ITEM = 39, //物品
            EQUIP = 40, //装备
            PET = 41,   //宠物
        }
        public RewardType Type;
        public string ID; //物品ID，装备ID
        public int DropType;
        public string Num; //数量
        public string AtlasName;
        public string Icon;
        public int MinNum;
        public int MaxNum;
        public float Ratio;
        public DataProperty.Data DataInfo;
        public bool isPiece;

        /// <summary>
        /// ID starts as an empty string, while Num, AtlasName, Icon and DataInfo start as null, so
        /// callers must check those for null. isPiece keeps its default of false.
        /// </summary>
        public RewardInfo()
        {
            Type = RewardType.NONE;
            ID = string.Empty;
            DropType = 0;
            Num = null;
            MinNum = 0;
            MaxNum = 0;
            Ratio = 0;
            AtlasName = null;
            Icon = null;
            DataInfo = null;
        }
    }

    public class VictoryCondition
    {
        public VictoryConditionType Type;
        public string Name;
        public float Param;
        public float Time;
        public bool LimitTime;
        public float CurParam;

        public VictoryCondition()
        {
            Name = string.Empty;
            Param = 0;
            LimitTime = false;
            Time = 0;
            CurParam = 0;
        }
    }

    public class StarCondition
    {
        public StarConditionType Type;
        public float Num;
        public string Icon;
        public bool Passed;
        public int IndexInXML;

        public StarCondition()
        {
            // Num starts at -1, before any value is read from the XML data.
            Num = -1;
            Icon = string.Empty;
            Passed = false;
            IndexInXML = 0;
        }
    }
    #endregion   
    #region SkillInventory
    public enum QuickEquipMode
    {
        NewItem = 0,
        OnLine = 1,
        UnEquip = 2,
    }
    /// <summary>
    /// 技能背包使用
    /// </summary>
    public struct Info
    {
        public bool isPlaying;
        public Share.SkillInfo info;
    }

    /// <summary>
    /// Reads the normal or arena loadout, depending on SkillInventoryMode.
    /// </summary>
    public static Share.SkillInfo GetInventoryEquippedSkill(int slotID)
    {
        // Every mode other than Normal reads the arena loadout.
        Share.SkillInfo res = null;
        if (SkillInventoryMode == InventoryMode.Normal)
            res = PLAYER.GetEquippedSkill(slotID);
        else
            res = PLAYER.GetEquippedSkillPVP(slotID);
        return res;
    }
    public static Share.SkillInfo[] GetInventoryComboSkillsArray()
    {
        Share.SkillInfo[] res = null;
        Dictionary<int, Share.SkillInfo> dic = null;
        int i = 0;
        res = new Share.SkillInfo[dic.Count];
        foreach (var one in dic.Values)
        {
            res[i++] = one;
        }
        return res;
    }
    public static bool CheckInventorySkillEquipped(int id)
    {
        bool res = false;
        if (SkillInventoryMode == InventoryMode.Normal)
        {
            res = CheckSkillEquipped(id);
        }
        else
        {
            res = CheckSkillEquippedPVP(id);
        }
        return res;
    }
    /// <summary>
    /// slotID and slot2ID are 1-based. In normal mode only the first slot and skill pair is sent.
    /// </summary>
    public static void Request_SkillInventoryEquipSkill(int slotID, int skillID, int slot2ID = -1, int skill2ID = EmptySkill)
    {
        // The normal loadout sends only one slot and skill. Any second pair is ignored.
        if (PLAYER.SkillInventoryMode == PLAYER.InventoryMode.Normal)
        {
            NET.GAME_REQ.Request_EquipSkillSlot(slotID, skillID);
        }
        else
        {
            // The arena request always carries all three slots, so the current loadout is copied
            // first and then only the changed slots are replaced.
            int[] list = new int[3];
            for (int i = 0; i < 3; i++)
            {
                if (PLAYER.GetEquippedSkillPVP(i) != null)
                {
                    list[i] = PLAYER.GetEquippedSkillPVP(i).skillID;
                }
                else
                {
                    // An empty arena slot is sent as EmptySkill.
                    list[i] = EmptySkill;
                }
            }
            // For example with slots A, B, C, equipping D in slot 2 sends A, D, C. Passing slot 3
            // with B as the second pair as well sends A, D, B.
            list[slotID - 1] = skillID;
            // -1 means there is no second slot to change. This lets one request move or swap two
            // skills.
            if(slot2ID != -1)
            {
                list[slot2ID - 1] = skill2ID;
            }
            NET.GAME_REQ.Request_PVPSaveSkill(list[0], list[1], list[2]);
        }
    }
    /// <summary>
    /// Returns the first basic skill, in slot order, that is not equipped, not locked and not on
    /// cooldown. Returns EmptySkill if none qualifies.
    /// </summary>
    public static int CheckCanUsedSkillID()
    {
        // Stays EmptySkill when no skill qualifies, or when there are no basic skills at all.
        int res = PLAYER.EmptySkill;
        if (SkillInventoryMode == InventoryMode.Normal)
        {
            Share.SkillInfo info;
            for (int i = 0; i < GetBasicSkillsCnt(); i++)
            {
                info = GetBasicSkillInfoBySlot(i);
                if (!info.IsEquipped && !info.IsLocked && !info.IsOnCD)
                {
                    res = info.skillID;
                    break;
                }
            }
        }
        else
        {
            Share.SkillInfo info;
            for (int i = 0; i < GetBasicSkillsCntPVP(); i++)
            {
                info = GetBasicSkillInfoBySlotPVP(i);
                if (!info.IsEquipped && !info.IsLocked && !info.IsOnCD)
                {
                    res = info.skillID;
                    break;
                }
            }
        }
        return res;
    }
    /// <summary>
    /// 在背包中检查自己的子技能时候被锁了，是的话不能换到连招位置去
    /// </summary>
    public static bool CheckSubSkillIsOnCD(int id)
    {
        // Splits the combo id into its two basic skill ids. In normal mode the result is true when
        // either one is on cooldown; in arena mode it is always false.
        int basicID1;
        int basicID2;
        bool res = false;
        Share.SkillInfo.GetBasicIDsFromComboSkillID(id, out basicID1, out basicID2);
        if (SkillInventoryMode == InventoryMode.Normal)
        {
            if(GetBasicSkillInfoBySkillID(basicID1).IsOnCD ||GetBasicSkillInfoBySkillID(basicID2).IsOnCD)
            {
                res = true;
            }
        }
        else
        {
            res = false;
        }
        return res;
    }
    #endregion

    /// <summary>
    /// Comparison for sorting cards. Cards with the same ID are equal.
    /// </summary>
    private static int CompareCardInfo(Share.CardInfo c1, Share.CardInfo c2)
    {
        // Cards with the same ID compare equal before their type or order is looked at.
        if (c1.ID == c2.ID)
            return 0;
        // When both cards are type 1, equipped cards sort first. Order is ignored, so two equipped
        // type 1 cards tie.
        if (c1.Type == 1 && c2.Type == 1)
        {
            if (c1.IsEquipped && !c2.IsEquipped)
                return -1;
            if (!c1.IsEquipped && c2.IsEquipped)
                return 1;
            return 0;
        }
        // All other pairs, including mixed types, sort by ascending Order.
        if (c1.Order > c2.Order)
            return 1;
        if (c1.Order < c2.Order)
            return -1;
        return 0;
    }

    //检查怪物搜索
    public class SearchInfo
    {
        public bool searchMonster;
        public int skillType;
        public SearchInfo()
        {
            searchMonster = false;
            // skillType starts at -1 and searchMonster at false.
            skillType = -1;
        }
    }

    //进入战斗战斗是否发送 攻击消息 和 移动消息
    public class AtkMsg { public float TimeStamp; public AtkMsg() { TimeStamp = Time.time; } }

    /// <summary>
    /// TimeStamp is Time.time when the message is created, which is seconds since the game started.
    /// </summary>
    public class MoveMsg { public float TimeStamp; public MoveMsg() { TimeStamp = Time.time; } }
    public class PrayMonsterSlotInfo
    {
        public bool empty;
    }
    #region 佳节有礼
    /// <summary>
    /// 佳节有礼物品领取状态
    /// 未得到，已得到可以领取，已经领取
    /// </summary>
    public enum GiftMountMode
    {
        /// <summary>
        /// Goes from not yet earned (-1), to earned and ready to claim (0), to claimed (1).
        /// </summary>
        Lock    = -1, //未得到
        Unlock  = 0, //已得到可以领取
        Got     = 1, //已经领取
        Got_No  = 2,
    }
    #endregion
    #region reshresh benefit btn
    /// <summary>
    /// The callback receives an int mode.
    /// </summary>
    public delegate void ReflushBenefitRestCB(int mode);
    public delegate void ReflushBoxEventCB();
    public delegate void ReflushBoxStatusCB();
    #endregion
}
