/*
 * Plain data types for broadcast notices, with no methods of their own. NoticeInfo holds one
 * pushed message: its kind, its screen position, its text and parameters, its timing and its
 * progress state. AnnounceInfo holds one broadcast entry with its order, active flag and chat
 * channel. DailyNoticeType holds the string keys for daily resource notices. Other code fills
 * these objects and reads them.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

//消息推送的属性类
public class NoticeInfo
{
    /// <summary>
    /// Every member has an explicit number, and there are gaps between them (nothing from 12 to 24,
    /// nothing at 49 or 50). A new member therefore needs its own unused value; its place in the
    /// list does not set it.
    /// </summary>
    public enum Type
    {
        #region 系统标识
        Speaker = 0,
        JJCWin = 1,
        JJCWinEnd = 2,
        JJCFir = 3,
        PetOrange = 4,
        PetRevive = 5,
        BossDead = 6,
        EquipStarOrange = 7,
        EquipOrange = 8,
        JewelQuality = 9,
        PetQuality = 10,
        Collect = 11,
        CreateFamily = 25,//创建家族广播
        LeaderCome = 27,
        CampLevelUp = 28,
        KillLeader = 29,
        KillFamous = 30,
        TreasurePet = 31,//稀有宠物寻宝全服广播
        TreasureItem = 32,//稀有物品寻宝全服广播
        EncounterBoss = 33,//遇见boss广播
        KillBoss = 34,//击杀Boss时广播
        LeaderOnline = 35,
        LeaderVote = 36,//投票语句
        GoddessPool = 37,//女神池子
        HonorFirNotify = 38,
        HonorSecNotify = 39,
        HonorThirdNotify = 40,

        /// <summary>
        /// Each eight-tier series ends its value in the tier digit, e.g. HonorTotalKill3 = 43 and
        /// PVPExpContinueKill3 = 83. A tier is thus its series base of 40, 50, 70 or 80 plus the
        /// tier number.
        /// </summary>
        HonorTotalKill1 = 41,
        HonorTotalKill2 = 42,
        HonorTotalKill3 = 43,
        HonorTotalKill4 = 44,
        HonorTotalKill5 = 45,
        HonorTotalKill6 = 46,
        HonorTotalKill7 = 47,
        HonorTotalKill8 = 48,

        HonorContinueKill1 = 51,
        HonorContinueKill2 = 52,
        HonorContinueKill3 = 53,
        HonorContinueKill4 = 54,
        HonorContinueKill5 = 55,
        HonorContinueKill6 = 56,
        HonorContinueKill7 = 57,
        HonorContinueKill8 = 58,

        HonorStopKill = 61,
        LuckyDraw = 62,
        CampBattleStart = 63,
        CampBattleEnd = 64,
		ActivityMount = 65,//坐骑活动
        LuckyAdvancedDraw = 66,
		LuckyDimaondNormal = 67,	//普通砖石宝箱抽奖广播
		LuckyDiamondAdvanced = 68,	//高级砖石宝箱抽奖广播

        PVPExpTotalKill1 = 71,
        PVPExpTotalKill2 = 72,
        PVPExpTotalKill3 = 73,
        PVPExpTotalKill4 = 74,
        PVPExpTotalKill5 = 75,
        PVPExpTotalKill6 = 76,
        PVPExpTotalKill7 = 77,
        PVPExpTotalKill8 = 78,

        PVPExpContinueKill1 = 81,
        PVPExpContinueKill2 = 82,
        PVPExpContinueKill3 = 83,
        PVPExpContinueKill4 = 84,
        PVPExpContinueKill5 = 85,
        PVPExpContinueKill6 = 86,
        PVPExpContinueKill7 = 87,
        PVPExpContinueKill8 = 88,

        PVPExpStopKill = 91,
        OpenRewardBox = 92,         //开启自定义宝箱广播
		JewelSet   =  93,		// 宝石活动
		StarSet   =   94,		// 强化活动
		CampChiefMount = 95,// （登记）成所主坐骑广播
		PVPBoss   = 96,		// （登记）战场BOSSz出现广播
		PVPBossKilled = 97,		// （登记）战场BOSSz血量为零广播
		SingleMapItem = 98,		// （登记）单一场景物品寻宝动态消息广播
		FamilyDungeon = 99,	//家族副本广播
        FamilyParty = 100,          // the family party's start: its line in the family chat enters the bar
        FamilyWarSemifinalsReady    = 101,
        FamilyWarSemifinalsStart    = 102,
        FamilyWarSemifinalsEnd      = 103,
        FamilyWarFinalsReady        = 104,
        FamilyWarFinalsStart        = 105,
        FamilyWarFinalsEnd          = 106,

        RedPackWall                 = 107,      //红包墙广播
        CardEffect                  = 108,      //卡牌转区广播
        WeddingTrumpet              = 109,      //喇叭婚礼
        WeddingRewardFir            = 110,      //第一个完成婚礼的玩家
        #endregion


        /// <summary>
        /// System and CustomSystem sit at 1000 and 1001, far from the broadcast codes, which end at
        /// 110.
        /// </summary>
        System = 1000,
        CustomSystem = 1001,//自定义系统消息
    }

    public enum PosType
    {
        /// <summary>
        /// Numbering starts at 1, so a new NoticeInfo holds pos 0, which names no member, until pos
        /// is assigned.
        /// </summary>
        Above = 1,
        Below = 2,
    }

    public enum State
    {
        Start,
        Process,
        Done,
    }



    public Type type;
    public PosType pos;
    public string text;
    /// <summary>
    /// The list is created with the object, so a fresh notice has an empty list rather than null.
    /// </summary>
    public List<string> paramList = new List<string>();
    public float during;
    /// <summary>
    /// duration and speed both begin at -1, while during begins at the float default of 0.
    /// </summary>
    public float duration = -1;
    public float speed = -1;
    public DateTime time;
    /// <summary>
    /// Every notice starts in State.Start. Nothing here enforces the move to Process and then Done;
    /// whatever code drives the notice must set each step.
    /// </summary>
    public State status = State.Start;
} 

/**********************************************************
* 广播信息
*/
public class AnnounceInfo
{
    public int id;
    public int order; //序号
    public string content; // 类型名称
    public bool show; // 广播激活状态
    public string channel; // 聊天频道
}

public class DailyNoticeType
{
    /// <summary>
    /// These fields are static but not readonly, so any code can reassign a key for every reader.
    /// Card and Pet use a "Got" suffix instead of the "Resource" prefix.
    /// </summary>
    public static string Exp = "ResourceExp";
    public static string Gold = "ResourceGold";
    public static string Phy = "ResourcePhy";
    public static string Diamond = "ResourceDiamond";
    public static string Prestige = "ResourcePrestige";
    public static string Virtue = "ResourceVirtue";
    public static string Wisdom = "ResourceWisdom";
    public static string Fashion = "ResourceFashion";
    public static string Wonderland = "ResourceWonderland";
    public static string JJC = "ResourceJJC";
    public static string Camp = "ResourceCamp";
    public static string Card = "CardGot";
    public static string Pet = "PetGot";
    public static string CampMission = "CampMission";
    public static string CampRockGot = "CampRockGot";
    public static string CampRockUp = "CampRockUp";
    public static string CampRockNoChange = "CampRockNoChange";
    public static string CampRockDown = "CampRockDown";
    public static string BagFull = "BagFull";
}
