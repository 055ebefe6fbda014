/// <summary>
/// Gathers small shared definitions in one place: string and int constant tables for quests,
/// recharge, cards, stats and SDK events, plus enums for UI, socket, load and chat states, and
/// delegate signatures for version prompts, fade progress and path-finding heuristics. The types do
/// not call one another. Other code compares against these values, so each constant's literal value
/// is what matters, not its name. Three nested namespaces hold the tween direction enums, the fade
/// step enum and the heuristic types.
/// </summary>
public interface PetBoxReward
{
    string AtlasName { get; }
    string IconName { get; }
    string BorderName { get; }
    string ItemName { get; }
    bool IsPet { get; }
    /// <summary>
    /// CurrentCount is the only member with a setter, so an implementer must let the count change
    /// after the object is built.
    /// </summary>
    int CurrentCount { get; set; }
    bool IsPiece { get; }
}

public enum PetHuanHuaState
{
    Checked,
    UnChecked,
    Highlight,
    Shadow
}


public enum PetNodeBookState
{
    Enable,
    Disable,
    BookIcon,
    CanCombine
}


/// <summary>
/// These are plain strings, so a match with == is exact and case-sensitive: "level" does not equal
/// LEVEL.
/// </summary>
public static class QUEST_COMPLETETYPE
{
    public const string LEVEL = "LEVEL";
    public const string JOB = "JOB";
}


public static class QUEST_GUIDETYPE
{
    public const int TYPE_MONSTER = 1;
    public const int TYPE_DUNGEON = 2;
    public const int TYPE_PANEL = 3;
    public const int TYPE_CONTENT = 4;
    public const int TYPE_WONDERLAND = 5;
    public const int TYPE_CHALLENGENPC = 6;
    public const int TYPE_COLLECT = 7;
}


/// <summary>
/// The values are not contiguous (4 jumps to 10, and 12 jumps to 20), so they cannot serve directly
/// as indexes into a dense array.
/// </summary>
public static class QUEST_MAINTYPE
{
    public const int Main = 1;
    public const int Fashion = 2;
    public const int Branch = 3;
    public const int Activity = 4;
    public const int Union = 10; // 公会
    public const int Camp = 11; // 阵营
    public const int Treasure = 12; // 秘宝
    public const int CampBuild = 20; // 阵营厅
}

public static class QUEST_TYPE
{
    public const string Kill = "KILL";
    public const string Trigger = "TRIGGER";
    public const string Collect = "COLLECT";
    /// <summary>
    /// The value "DESIGNATED_DUNGEON" differs from the member name, and matching uses the value.
    /// </summary>
    public const string Dungeon = "DESIGNATED_DUNGEON";
    public const string Activity = "ACTIVITY";
    public const string Recharge = "OPEN_RECHARGE";
}

public enum RenderType
{
    paste,
    blend,
}

public static class RechargeID
{
    public const int FirRecharge = 1;
    public const int Grow = 2;
    public const int Santo = 3;
    public const int Continous = 4;
    public const int AccumulateRecharge = 5;
    public const int DailyRecharge = 6;
    public const int DailyCost = 7;
    public const int DailyCostDiamond = 8;
    public const int AccumulateCostDiamond = 9;
    public const int Card = 10;
    public const int PrivilegeGift = 11;
}

/// <summary>
/// Each show index is one less than the RechargeID of the same entry; for example Card is 10 there
/// and 9 here. Keep both tables in step so the offset holds.
/// </summary>
public static class RechargeShowIndex
{
    public const int FirRecharge = 0;
    public const int Grow = 1;
    public const int Santo = 2;
    public const int ContinousRecharge = 3;
    public const int AccumulateRecharge = 4;
    public const int DailyRecharge = 5;
    public const int DailyCost = 6;
    public const int DailyCostDiamond = 7;
    public const int AccumulateCostDiamond = 8;
    public const int Card = 9;
    public const int PrivilegeGift = 10;
}

/// <summary>
/// LOCK is 0, so an unassigned RewardBoxStatus field reads as LOCK.
/// </summary>
public enum RewardBoxStatus
{
    LOCK,
    OPEN,
    UNOPEN
}

public static class SDK_TYPE
{
    /// <summary>
    /// The codes are digit strings, so compare them with "1" and not with the int 1.
    /// </summary>
    public const string Enter = "1";
    public const string Create = "2";
    public const string Levelup = "3";
    public const string Quit = "4";
}

public enum SHADER_TYPE
{
    DIFFUSE,
    GRADIENT
}


/// <summary>
/// The class mixes int and string constants; the ints skip 2, going from 1 to 3.
/// </summary>
public static class SKILLTYPE
{
    public const int NORMAL = 1;
    public const int TYPE3 = 3;
    public const string This = "This";
    public const string Target = "Target";
    public const string Position = "Position";
}


public static class STAT
{
    /// <summary>
    /// Several values differ from their names, such as HP_MAX holding "MaxHP", CRITICAL holding
    /// "CRT" and REGEN_HP holding "RHP", so lookups must use the value.
    /// </summary>
    public const string HP = "HP";
    public const string HP_MAX = "MaxHP";
    public const string ATK = "ATK";
    public const string DEF = "DEF";
    public const string SPD = "SPD";
    public const string ASPD = "ASPD";
    public const string CRITICAL = "CRT";
    public const string RANGE = "RANGE";
    public const string REGEN_HP = "RHP";

    /// <summary>
    /// These keys come in property and value pairs for the first, second and last appended entries.
    /// </summary>
    public const string First_Property = "appendFirstProperty";
    public const string First_Value = "appendFirstValue";
    public const string Second_Property = "appendSecondProperty";
    public const string Second_Value = "appendSecondValue";
    public const string Last_Property = "appendLastProperty";
    public const string Last_Value = "appendLastValue";
    public const string Item_Description = "itemDescription";
}


public static class SUBTYPE_CARD
{
    public const int Scroll = 1;
    public const int Normal = 2;
    public const int Piece = 3;

    /// <summary>
    /// Badge and Jewel both equal 4, so a value of 4 cannot tell them apart, and one switch cannot
    /// use both as case labels. OmnipotentPiece and Treasure share 6 in the same way.
    /// </summary>
    public const int Badge = 4;
    public const int Jewel = 4;

    public const int ScrollPiece = 5;
    public const int OmnipotentPiece = 6;
    public const int Treasure = 6;
    public const int TreasureSingle = 7;
    public const int TreasureTeam = 8;
    public const int Speaker = 104;
    public const int FamilyPractice = 106;
    public const int BagExpand = 103;
    public const int MountDebris1 = 54002;
    public const int MountDebris2 = 55011;
    /// <summary>
    /// These two constants bound a numeric range from 71000 to 72030.
    /// </summary>
    public const int MinInForgeRange = 71000;
    public const int MaxInForgeRange = 72030;
}


public static class SURFACE
{
    public const string EQUIP = "EquipSlotRoot";
    public const string EVOLUTION_TARGET = "evolution_target_surface";
    public const string EVOLUTION_RECIPE = "evolution_recipe_surface";
    public const string REINFORCE_TARGET = "reinforce_target_surface";
    public const string REINFORCE_RECIPE = "reinforce_recipe_surface";
}


public enum SockState
{
    Idle,
    Connecting,
    Connected,
    Listening,
    Failed
}


public enum Toast
{
    None,
    RecordAnim,
    ShortTime,
    ReleaseToCancel,
    FinishRecord
}


public enum VERSION_MSG_TYPE
{
    WAIT,
    INFO,
    YESNO,
    ERROR
}


public static class VIPRecharge
{
    /// <summary>
    /// The card ids, 5001 to 5010, cannot collide with the obtain states, 0 to 2.
    /// </summary>
    public const int MonthCard = 5005;
    public const int WeekCard = 5001;
    public const int ForeverCard = 5010;
    public const int NoCharge = 0;
    public const int NoObtain = 1;
    public const int Obtain = 2;
}

public delegate void VersionCallback();
public delegate void VersionCallback_YesNo(bool isYes);


public enum WebLoadStatus
{
    WLS_INIT,
    WLS_WAIT,
    WLS_SUCCESS,
    WLS_ERROR,
    WLS_TIMEOUT,
    /// <summary>
    /// WLS_MAX gets the value 5, which equals the number of members declared before it.
    /// </summary>
    WLS_MAX
}


public enum e_chat_msgtype
{
    chat_msgtype_image,
    chat_msgtype_audio,
    chat_msgtype_text
}

namespace AnimationOrTween
{
    /// <summary>
    /// (int)Reverse is -1 and (int)Forward is 1, the same signs as DisableAfterReverse and
    /// DisableAfterForward.
    /// </summary>
    public enum Direction
    {
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }

    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1,
    }
}

namespace FADE
{
    /// <summary>
    /// The ratio arrives as a float.
    /// </summary>
    public delegate void DelegateOnFadeProcess(float ratio);

    /// <summary>
    /// STEP has no access modifier, so it is internal to its assembly. Its values run from 0 to 3
    /// in the order Hide, FadeIn, Show, FadeOut.
    /// </summary>
    enum STEP
    {
        Hide,
        FadeIn,
        Show,
        FadeOut
    }
}

namespace EpPathFinding
{ 
    /// <summary>
    /// Takes integer grid deltas and returns a float cost.
    /// </summary>
    public delegate float HeuristicDelegate(int iDx, int iDy);

    public enum HeuristicMode
    {
        /// <summary>
        /// Names the three standard grid distances. For dx 3 and dy 4 they give 7, 5 and 4.
        /// </summary>
        MANHATTAN,
        EUCLIDEAN,
        CHEBYSHEV
    };
}
