/*
 * Holds the client's player state as static fields that every caller shares: account and channel
 * ids, login and chat-relogin status, input and auto-path flags, inventory and shop references,
 * dungeon and Wonder Land progress, quests, pets, welfare rewards and skill slots. The class is
 * static, so any code that reads or writes these fields sees the same values. The methods at the
 * end evaluate job-advancement requirements. GetJobCondition fills mJobCondition with the
 * requirement strings of the current actor's next job. Each CheckCondition variant takes one split
 * requirement whose third element is the threshold and tests it against level, main quest, monster
 * cards or basic skill levels.
 */
using System;
using UnityEngine;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using DataProperty;
using Share;
using static NET;
using Message.Server.Game.Protocol.ZC;

public static partial class PLAYER
{
	/// <summary>
	/// Requirement strings for the next job. GetJobCondition rebuilds this list on each call, so it
	/// always reflects the actor at the time of the last call.
	/// </summary>
	private static List<string> mJobCondition = new List<string>();

	private const int MaxQueueCnt = 30;

	private const int MaxDungeonNum = 4;

	/// <summary>
	/// AllPassed, SinglePassed and AllFailed are three distinct outcome codes, 0, 1 and 2. Code
	/// comparing against them should use the names, because the values carry no ordering meaning
	/// here.
	/// </summary>
	public const int AllPassed = 0;

	public const int SinglePassed = 1;

	public const int AllFailed = 2;

	/// <summary>
	/// Size of mBaseSkillInfo, giving slot indices 0 to 5. UltimateSlot (4) and MedicineSlot (5)
	/// are the last two of these six, so changing this value must keep both indices in range.
	/// </summary>
	public const int MaxEquipSlots = 6;

	/// <summary>
	/// A sentinel skill id of 1000 that marks a slot as holding no real skill.
	/// </summary>
	public const int EmptySkill = 1000;

	public const int UltimateSlot = 4; //필살기 슬롯

	public const int MedicineSlot = 5; //영약 슬롯

	private const int MaxWonderLandStageNum = 9; //불가사의 숲 최대 스테이지 수

	public static bool questRemoveFlag = false; //퀘스트 서버전송 동기화

	public static int account_uid;

	public static string account_id;

	public static int current_channel_Id;

	public static int current_character_uid;

	public static int current_character_Id;

	/// <summary>
	/// Starts at -1, a value no array index can take, meaning no index has been set yet.
	/// </summary>
	public static int InTriangleIndex = -1;

	public static int CAPTCHA = 0;

	public static Data actorData = null;

	/// <summary>
	/// exp_min and exp_max both start at zero until they are filled.
	/// </summary>
	public static int exp_min = 0;
	public static int exp_max = 0;

	//FUNCTIONS

	public static event System.EventHandler<EquipEventArgs> EquipSuccessEvent;
	
	
	public static int rank;
	public static int yesterdayRank;

	public static bool IsMaskAll = false;

    public static event System.Action RefreshCurrenciesTask;
    
    /// <summary>
    /// An interval of 2 that is paired with the LastSendTrigger time below. Both are floats, and
    /// LastSendTrigger starts at zero.
    /// </summary>
    public static float SendTriggerDelta = 2f;

    public static float LastSendTrigger = 0f;

    public static bool input_isUp = false;

    public static float TouchHoldTime = 0f;

	public static bool JoystickTouchMoved = false;

	public static bool SendTriggerWrap = false;

	public static float SkillAndFindTouchTime = 0f;

	/// <summary>
	/// A HashSet, so adding an actor that is already present leaves the set unchanged.
	/// </summary>
	public static HashSet<Actor> neighborhood = new HashSet<Actor>();

	public static string autoPFTarget;
	public static int autoPFType;
	public static Util.Vec2 autoDestination;

	private static EasyJoystick mJoystick = null;

	private static PlayerJoystick mJoystickScript = null;

	private static JoystickFadeInOut mJoystickFade = null;

	private static DataList mGameConfig = null;

	public static bool NeedAutoLogin = false;

    public static bool done = false;

    public static bool AllLoginDone = false;

	/// <summary>
	/// Starts as Done, with LogChannelQue empty, meaning no channel log step is pending at startup.
	/// </summary>
	public static LogChannelState LogChannelStateInfo = LogChannelState.Done;

	public static Queue<ChannelMsg> LogChannelQue = new Queue<ChannelMsg>();

	/// <summary>
	/// Counter that starts at zero. MaxTryLogin below holds the limit of 5 it is paired with.
	/// </summary>
	private static int ChatReLogin = 0;

	private static int MaxTryLogin = 5;

	public static int maxCost = 0;

	/// <summary>
	/// Read when equipSlots is initialised. Static initialisers in one file run in textual order,
	/// so equipSlots gets 13 elements. Assigning a new value here later does not resize that array.
	/// </summary>
	public static int maxEquipCount = 13;

	public static int currEquipCount = 0;

	public static int currDeckId = 0;

    public static bool combineUiUpdate = false;

    public static bool itemEncyclopediaUiUpdate = false;

    public static List<string> itemEncyclopedia;

	public static bool MapTransforming = false;

    public static bool isNeedTeamHelp = false;

    /// <summary>
    /// Default server ids used until other values are assigned: 101 for the game and chat servers
    /// and 1 for the pay server.
    /// </summary>
    public static int GameServerID = 101;

    public static int ChatServerID = 101;

    public static int PayServerID = 1;

    public static string IDFA = string.Empty;

    public static string GameServerName = string.Empty;

    /// <summary>
    /// A one-element array whose single entry is null until it is assigned.
    /// </summary>
    public static string[] WorldWildCard = new string[1];

    public static int TotalPowerTipCnt = 0;

    public static Widget_CalPower BeforePowerTip;

    public static int Power;

    public static GameObject SearchTreasure;

	public static List<PKS_ZC_BAPTIZE_NatureGrade> tempBaptizeNatureList;
	public static ulong tempBaptizeUid = 0;
	public static bool isNeedToShowTenBaptize = false;
	public static bool isNeedToShowBaptizeSecondConfirm = true;

    public static string PROP_Green = "[94ff42]";

    public static string PROP_Orange = "[e7d9c7]";

    public static string PROP_Yellow = "[ffe100]";

    public static Util.CampType campType;

    /// <summary>
    /// Holds 13 ulong entries, all zero at start, one per equip position. It is sized from
    /// maxEquipCount when the class initialises.
    /// </summary>
    public static ulong[] equipSlots = new ulong[maxEquipCount];

	/// <summary>
	/// Chat partners keyed by an int id. mChatterQueue keeps ids separately in first-in, first-out
	/// order.
	/// </summary>
	public static Dictionary<int, ChatInfo> ChatterList = new Dictionary<int, PLAYER.ChatInfo>();

    private static Queue<int> mChatterQueue = new Queue<int>();

	private static Dictionary<int, IAbiltyBook> abilityBooks = new Dictionary<int, IAbiltyBook>();

	public static bool hasNewItem = false;

    public static Dictionary<CurrenciesType, RefreshEvent> CoinRefreshTask = new Dictionary<CurrenciesType, RefreshEvent>();

    /// <summary>
    /// Cards keyed by their ulong uid. invenInvisible uses the same key type for cards kept apart
    /// from the visible inventory.
    /// </summary>
    public static Dictionary<ulong, Share.CardInfo> inven = new Dictionary<ulong, Share.CardInfo>();

    public static Dictionary<ulong, Share.CardInfo> invenInvisible = new Dictionary<ulong, Share.CardInfo>();

    public static Dictionary<int, Title> titleDic = new Dictionary<int, Title>();

    public static bool auto_hunt = false;

	public static bool auto_hunt_mode = false;

	public static bool eff_mask = false;

	public static bool display_team = false;

	public static bool IsVisitor = false;

    public static string StringUTCTime = string.Empty;

    public static bool InitFinish = false;

	#region 알림 드롭다운
    public static List<Share.PetInfo> m_petInfo_list = new List<Share.PetInfo>(); // 누적 된 펫 리스트

    public static PKS_ZC_PET_LIST PetList;
	#endregion

    public static Actor input_target_actor = null;

    public static Actor lastSelectedActor = null;

    public static Vector3 input_point = Vector3.zero;

	public static bool isDirtyInput = false;

    public static bool input_isDown = false;

    public static bool IsFindPathInClient = false;

	public static bool IsFindPathByJoystick = false;


    #region 네비게이션
    public static int challengeCnt = 0;

    public static int challengedTime = 0;

    public static int challengeBuyCnt = 0;

    /// <summary>
    /// Default ceiling of 5, paired with challengeCnt and challengeBuyCnt, which both start at
    /// zero.
    /// </summary>
    public static int challengeCntMax = 5;

    public static bool isRankGoDown = false;

    public static bool isOpenNewPet = false;

    public static bool petFlag = false;

	public static int saveLookAngle;

    public static bool NeedWrap = false;

	private static bool dontwrap = false;

	/// <summary>
	/// -1 means no world-map index is pending.
	/// </summary>
	public static int WrapToWorldMapIndex = -1;
	#endregion

	#region 상점

	/// <summary>
	/// Unlike the neighbouring collections, this one starts null. Any lookup made before it is
	/// assigned throws NullReferenceException.
	/// </summary>
	private static Dictionary<int, IShop> shoplist;

	public static bool isEnterByTrigger = false;

    public static Shop itemsShop;
    public static Shop gemShop;
    public static Shop reelShop1;
    public static Shop reelShop2;
    public static Shop reelShop3;
    public static Shop reelShop4;
    public static Shop campShop;
    public static Shop wonderlandShop;
    public static Shop challengeShop;
	public static Shop fashionShop;
	public static Shop fashion2Shop;
	public static Shop fashioncostumeShop;
	public static Shop interShop;
	public static Shop familyItemShop;
	public static Shop familyFashionShop;
	public static Shop promotionShop;

    public static Shop lover1Shop;

    public static Shop lover2Shop;

    public static Shop PromotionTipShop;
    #endregion
    #region 던전관련
    private static Dictionary<int, DungeonMap> mDungeonMap = new Dictionary<int, DungeonMap>();
    private static Dictionary<int, DungeonList> mDungeonList = new Dictionary<int, DungeonList>();
    private static List<PassDungeonInfo> mPassedDungeon = new List<PassDungeonInfo>();
    /// <summary>
    /// A two-level map from an outer int key to an inner map of DungeonInfo, so each lookup needs
    /// both keys.
    /// </summary>
    private static Dictionary<int, Dictionary<int, DungeonInfo>> mTotalDungeonInfo = new Dictionary<int, Dictionary<int, DungeonInfo>>();
    private static Dictionary<int, List<int>> mPassedList = new Dictionary<int, List<int>>();
    private static DataList mStageData = null;

    /// <summary>
    /// SendWipeTime, like SelectedID below, starts at -1 to mean no value has been set.
    /// </summary>
    public static int SendWipeTime = -1;

	public static bool IsInDungeon = false;
	public static bool IsNormalDungeonMode = true;
	public static Dictionary<int, DungeonInfo> ProcessingInfo = new Dictionary<int, DungeonInfo>();
	public static DungeonInfo CurDungeonInfo;

	public static int SelectedID = -1;

    public static int CritCnt;

    public static int BeenCritCnt;

    public static int DodgeCnt;

	public static float HitRate;

	public static int TotalHitCnt;

	public static int HitCnt;

	public static int ShowDungeonMapID = 0;

	public static bool IsChallenageNPC = false;

	public static bool IsFromWonder = false;

	public static bool IsFromForFun = false;

	public static bool IsFromRunFor = false; //런앤건

	public static bool IsFromArena = false;

	public static PKS_ZC_DUNGEON_REWARD teamBossResMsg;
	#endregion

	public static Dictionary<int, Data> PVEDataDic = new Dictionary<int, DataProperty.Data>();

    public static List<int> InviteBlackUIDList = new List<int>();
    public static List<int> FunBlackUIDList = new List<int>();

    public static bool ShowQuickFinish = false;

    public static ReflushBoxStatusCB ReflushBox;
    public static ReflushBoxEventCB ReflushBoxEvent;

	public static ReflushBenefitRestCB ReflushBenefitRest;

	public static ReflushBenefitRestCB ReflushTeamRest;

	#region Monster Kill Condition
	//mKilledMonsterList is monster id list killed in single course; it is cleared when the course is end.
	private static List<int> mKilledMonsterList = new List<int>();

	//mVictoryConditionPassed is a dictionary that stores whether the condition is satisfied or not,
	//  according to mKilledMonsterList and mVictoryCondition.
	//It is saved only while the single course.
	private static Dictionary<VictoryCondition, ConditionRes> mVictoryConditionPassed = new Dictionary<VictoryCondition, ConditionRes>();
	#endregion

	public static DateTime DungeonStartTime;

	public static int PVERestSeconds = 0;
	public static List<RewardInfo> PVERewards = new List<RewardInfo>();
	public static int PVEGolds = 0;
	public static int PVEExp = 0;

	public static bool InPVEDungeon = false;

	//패밀리 파티
	public static List<RewardInfo> FamilyPartyRewards = new List<RewardInfo>();
	public static int FamilyPartyExp = 0;

	/// <summary>
	/// A pending response handler for the dungeon lottery reward message. It stays null until a
	/// request assigns it.
	/// </summary>
	private static Callback_Request<PKS_ZC_DUNGEON_LOTTERY_REWARD> lotteryCallback;

	private static List<int> mDungeonOnClientList = new List<int>();

	private static bool mDungeonInClient = false;

	private static bool needCheck = true;

	private static List<DungeonPoint> pointList = new List<DungeonPoint>();

	private static DungeonPoint curDungeonPoint = null;

	private static Vector2 mBeginPos = new Vector2();

	#region 장비 재강화
	public static Dictionary<ulong, EquipReInforceStatus> ReInforceInven = new Dictionary<ulong, EquipReInforceStatus>();
	#endregion

	#region 판매 정렬
	public static Dictionary<int, List<Share.CardInfo>> cardDic = new Dictionary<int, List<Share.CardInfo>>();

	public static Share.CardInfo curCard;

	public static List<Share.CardInfo> sell_list = new List<Share.CardInfo>();

	private static Callback_Request<PKS_ZC_CARD_REMOVE> callbackSellAll;

	private static Callback_Request<PKS_ZC_ADD_INVENTORY_COUNT> callbackPack;
	#endregion

	public static List<Share.CardInfo> fastList = new List<CardInfo>();

	public static List<Share.CardInfo> matForgeList = new List<CardInfo>();

	private static Share.CardInfo equipBest = null;

	private static Dictionary<int, List<Share.CardInfo>> equipDic = new Dictionary<int, List<CardInfo>>();

	public static Dictionary<ulong, Share.CardInfo> JewelList = new Dictionary<ulong, Share.CardInfo>();

    public static string PROP_Color = "[FFEFDC]";

    public static string PROPADD_Color = "[ADF584]";

    public static string PROP1_Color = "[FAC090]";

	#region 완상펫

	public static List<PetInfoNew> m_pet_list = new List<PetInfoNew>();

	public static List<PetInfoNew> pet_piece_list = new List<PetInfoNew>();

	public static PetInfoNew curPet;

	public static bool isCostDiamond = false;

	public static PetInfoNew oldPet;

    public static DateTime createPlayerTime;

	public static IPetInfo curPetInfo = null;

	public static DateTime fruitTime;

	public static DateTime crystalTime;

	public static int fruitNum = 0;

	public static int fruitFreeNum;

	public static int crystalNum = 0;

	public static bool firstCrystalTen = false;

	/// <summary>
	/// Starts at int.MaxValue, the largest int, so any real cost compared with it using less-than
	/// is lower.
	/// </summary>
	public static int LowestPetQualityCost = int.MaxValue;

	public static List<PetInfoNew> EquipPetList = new List<PetInfoNew>();		//장착된 펫

	public static Dictionary<ulong, Share.CardInfo> PetExtCard = new Dictionary<ulong, Share.CardInfo>();		//펫에 장착된 장신구

	public static bool FightSpace = false;

	public static bool PetPieceCall = false;

	public static bool RefinePetGoldEnough = false;

	#region 선물 교통수단
	public static DateTime giftMountTime;

	public static GiftMountMode GiftMountGot = GiftMountMode.Lock;

	public static GiftMountMode GiftPetGot = GiftMountMode.Lock;

	private static PetInfoNew mGiftMount = null;

	private static PetInfoNew mGiftPet = null;
	#endregion

	public static IPetInfo curMount = null;
	#endregion 완상펫

	public static List<PKS_ZC_QUEST> m_quest_list = new List<PKS_ZC_QUEST>();
	public static List<PKS_ZC_QUEST> b_quest_list = new List<PKS_ZC_QUEST>();
	public static List<PKS_ZC_QUEST> fashionQuestList = new List<PKS_ZC_QUEST>();
    
    public static bool is_invalidate_quest = false; //적절하지 않은 퀘스트
    
    private static List<string> quest_kill_monster_list = new List<string>(); // 텍스트를 분석해 얻은 몬스터 리스트
    private static List<string> camp_quest_kill_monster_list = new List<string>();

	public static int isAutoPathfinding = 0;

    public static bool AutoCommitQuest = false;

	public static string questTarget; // 주 퀘스트의 의뢰자 닉네임

    public static int secondQuestId = 0;
    public static int mainQuestCount = 0;
    public static int secondQuestCount = 0;

	public static int hideQuestPanel = 0; //0 없음, 1숨김, -1임시숨김(애니메이션 출력 혹은 다이얼로그 출력을 위함) : 임시숨김 상태에서 다시  -1 하면 영구숨김, 숨겼던 상태에서 +1하면 출력

    public static int m_oldQuestId = 0;		//주 퀘스트 번호 캐시
    public static int b_oldQuestId = 0;		//보조 퀘스트 번호 캐시

    public static Quest curQuestInfo = null; // 현재 퀘스트 정보, 보상수령창에서 쓰인다.

	public static IDropInfoNew curDropInfo = null; // 현재 드랍 정보, 드랍 아이템 목록 창에서 쓰인다.

	public static int dropActionIdx = 0; // 드랍 아이템 목록 창을 누른 곳

	private static Ask<PKS_ZC_EXCHANGERESULTLIST> ask;

    //캠프활동 재화관련 갱신
    #region ACTIVITY_CAMP
    public static bool isActivityCamp = false;        //캠프활동 여부


    #endregion
    #region RECV DATA
    public static int curReviveTimes;

    private static Data reviveData;
    #endregion

	public static SearchInfo Search = new SearchInfo();
	#region 스킬 관련
    /// <summary>
    /// Six elements, all null until skills are assigned. mBaseSkillInfoPVP starts null rather than
    /// as an empty array.
    /// </summary>
    private static SkillInfo[] mBaseSkillInfo = new SkillInfo[MaxEquipSlots];
	private static SkillInfo[] mBaseSkillInfoPVP = null;
    public static List<ListItem_SkillIcon> mESkillSlots = new List<ListItem_SkillIcon>();
    private static Dictionary<int, SkillInfo> mBasicSkills = new Dictionary<int, SkillInfo>();
	private static Dictionary<int, SkillInfo> mBasicSkillsPVP = new Dictionary<int, SkillInfo>();
	/// <summary>
	/// -1 means no equip slot is targeted, since valid slots run from 0 to MaxEquipSlots - 1.
	/// </summary>
	private static int mTargetEquipSlot = -1;

	public static bool EnterFromWorld = false;

	private static Dictionary<int, int> mEmptySkillList = new Dictionary<int, int>();
	private static Dictionary<int, int> mEmptySkillListPVP = new Dictionary<int, int>();

	//PVP닷지 스킬
	private static List<SkillInfo> mPVPSkills = new List<SkillInfo>();

	public static List<int> PanTargetList = new List<int>();
    public static Info CurSkill = new Info();

    public static bool PlayingChargeAnim = false;

    private static LevelUpCB SkillLevelUpCB;
    #endregion

	public static Queue<MoveMsg> LocalMoveQueue = new Queue<MoveMsg>();

    public static Queue<AtkMsg> LocalAtkQueue = new Queue<AtkMsg>();

	#region 합동보스
	public static Dictionary<int, List<TeamBossDungeon>> teamBossDungeonDic = new Dictionary<int, List<TeamBossDungeon>>();
	public static TeamBossDungeon curTBDInfo;
	private static Callback_Request<PKS_ZC_ENTER_TEAM_BOSS_DUNGEON> enterCallback;
	#endregion

	#region 복지
	//Begin 결혼가능
    public static bool isWeddingInvitationReceived = false;
    public static bool isWeddingConfirmReceived = false;
    public static bool isWeddingRefuseReceived = false;
	//End 결혼가능

	public static List<Welfare7Days> reward7DaysList = new List<Welfare7Days>();
	public static List<WelfareSign> rewardSignList = new List<WelfareSign>();
	public static List<WelfareLevel> rewardLevelList = new List<WelfareLevel>();
	public static List<WelfareOnline> rewardOnlineList = new List<WelfareOnline>();
	public static List<WelfareChristmas> rewardChristmasList = new List<WelfareChristmas>();

	public static int MaxDaySeven = 0;
	public static int ReceiveDaySeven = 0;
	public static int ReparationDaySeven = 0;

	public static int MaxDaySign = 0;
	public static int MonthSign = 0;
	public static int ReceiveDaySign = 0;
	public static int ReparationDaySign = 0;

	public static int ReceiveLevel = 0;

	public static int ReceiveDayOnline = 0;
	public static DateTime GetTimeOnline;
	public static int ReceiveTimeOnline = 0;
	public static int OnlineSecond = 0;

	public static Welfare7Days curWelfare;
	public static WelfareChristmas curWelfareChristmas;
	public static WelfareSign curSign;
	public static WelfareLevel curWelfareLevel;
	public static WelfareOnline curWelfareOnline;

	public static int endWelfareOnlineDay = 0;
	public static int MaxChristmas = 0;
	public static int ReceiveChristmas = 0;

	//Begin 게임옵션
	public static bool FinishFirRecharge = false;
	public static bool FinishSecRecharge = false;
	//End 게임옵션
	#endregion

	public static int PassWorldMapNum = 0;
	public static bool EnterWorldMap = true;
	private static TimeSpan restTime;

	public static bool EnterZone_WSignOpen = false;

	private static DateTime lastCheckTime;
	private static Dictionary<int, WonderLandMap> mWonderLandMap = new Dictionary<int, WonderLandMap>();
	//불가사의숲 입장권 초기화 시간
	public static int WondLandRestTime = -1;
	private static Dictionary<int, WLDungeonInfo> mTotalWLInfo = new Dictionary<int, WLDungeonInfo>();
	private static DataList mWLStageData = null;
	public static DungeonMode DungeonModeInfo = DungeonMode.None;
	public static DungeonMode DungeonResMode = DungeonMode.None;
	public static WLDungeonInfo ProcessingWLInfo;
	public static WLDungeonInfo CurWLDungeonInfo;
	#region 불가사의숲 기원하기
	/// <summary>
	/// PrayCnt and RedeemCnt start at -1, which is distinct from a real count of zero.
	/// </summary>
	public static int PrayCnt = -1;
	public static int RedeemCnt = -1;
	public static Dictionary<int, PrayMonsterSlotInfo> PrayMonsterSlot = new Dictionary<int, PrayMonsterSlotInfo>();

	#endregion
	
	public static InventoryMode SkillInventoryMode = InventoryMode.Whole;

	/// <summary>
	/// Clears mJobCondition, then fills it from the current actor's job data. It leaves the list
	/// empty when there is no actor or no next job.
	/// </summary>
	private static void GetJobCondition()
	{
		// Clearing before the early returns means a missing actor or a final job leaves an empty
		// list, not the conditions of an earlier job.
		mJobCondition.Clear();
		if (CurrentActor == null)
			return;

		string nextJob = CurrentActor.jobData.GetString("NextJob");
		// An empty NextJob means the current job has no successor, so there are no conditions to
		// load.
		if (nextJob == string.Empty)
			return;

		// Only the first '|'-separated entry is used. For example, a NextJob of "12|13" loads the
		// requirements of job 12 and ignores job 13.
		string[] nextJobs = nextJob.Split('|');
		Data jobData = DataListManager.inst.GetData("Job", ZALVEROUtil.ToInt(nextJobs[0]));
		// Each '|'-separated piece of the Standard field becomes one condition string. For
		// example, "a|b" adds two entries.
		string[] standards = jobData.GetString("Standard").Split('|');
		foreach (string standard in standards)
			mJobCondition.Add(standard);
	}

	/// <summary>
	/// Passes when the actor's level is at least param[2]. For example, with param[2] "30", level
	/// 29 fails and level 30 passes. Other elements are not read here.
	/// </summary>
	private static bool CheckCondition1(string[] param)
	{
		if (ZALVEROUtil.ToInt(param[2]) > CurrentActor.Info.level)
			return false;
		return true;
	}

	/// <summary>
	/// The comparison is strict: the current main quest id must be greater than param[2]. For
	/// example, with param[2] "1005", a current quest id of 1005 fails and 1006 passes.
	/// </summary>
	private static bool CheckCondition2(string[] param)
	{
		if (ZALVEROUtil.ToInt(param[2]) >= QuestManager.curMainQuest.ID)
			return false;
		return true;
	}

	/// <summary>
	/// Counts cards whose quality is at least param[1] and passes when the count reaches param[2].
	/// For example, with quality 3 and need 2, one equipped quality-4 card and one stored quality-3
	/// card give a count of 2, so the check passes.
	/// </summary>
	private static bool CheckCondition3(string[] param)
	{
		int count = 0;
		int quality = ZALVEROUtil.ToInt(param[1]);
		int needCount = ZALVEROUtil.ToInt(param[2]);

		// The equipped list may hold empty slots, so null entries are skipped before their quality
		// is read.
		foreach (IMonsterCard_ItemInfo card in MonsterCardControl.equipedList)
		{
			if (card != null && card.MyQuality >= quality)
				count++;
		}

		// Cards in monsterCardDic are counted on top of the equipped ones, with no null check on
		// the values.
		foreach (IMonsterCard_ItemInfo card in MonsterCardControl.monsterCardDic.Values)
		{
			if (card.MyQuality >= quality)
				count++;
		}

		return count >= needCount;
	}

	/// <summary>
	/// Counts basic skills whose Level is at least param[1] and passes when the count reaches
	/// param[2]. For example, with level 5 and need 3, skills at levels 7, 5 and 2 give a count of
	/// 2, so the check fails.
	/// </summary>
	private static bool CheckCondition4(string[] param)
	{
		int count = 0;
		int level = ZALVEROUtil.ToInt(param[1]);
		int needCount = ZALVEROUtil.ToInt(param[2]);

		Dictionary<int, SkillInfo> skills = GetBasickSkills();
		foreach (KeyValuePair<int, SkillInfo> pair in skills)
		{
			// Null entries in the skill map are skipped rather than counted.
			if (pair.Value != null && pair.Value.Level >= level)
				count++;
		}

		return count >= needCount;
	}
}
