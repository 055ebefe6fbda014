/*
 * Holds fixed values shared across the client. DEF has size limits, model dummy bone names, scene
 * names, cooldowns, bundle paths and ids. COLOR has Unity colors and bracketed hex color strings,
 * TRADE_TYPE has looked-up result texts, and SOUND_PATH has sound resource paths. Values marked
 * const are copied into callers at compile time. The static fields are set once, when their class
 * is first used, and can still be reassigned at runtime.
 */
using UnityEngine;
using System.Security.Cryptography;
using Message.Server.Game.Protocol.ZC;



public static class DEF
{
	/// <summary>
	/// Two separate equipment counts, 13 and 9; neither is computed from the other, so changing one
	/// leaves the other as it is.
	/// </summary>
	public const int MaxEquipCount = 13;
	public const int TotalEquipCnt = 9;
	public const int MaxInvenCount = 90;
	
	/// <summary>
	/// Star caps per level differ by kind: 8 for equipment against 5 for pets.
	/// </summary>
	public const int EquipMaxStarPerLevel = 8;
	public const int PetMaxStarPerLevel	= 5;
	
	public const int MaxSkillSlot = 6;

	public const int TeamMemberMaxCnt = 4;

	/// <summary>
	/// Declared as a float constant, so distance comparisons against it need no cast.
	/// </summary>
	public const float visible_check_distance = 12;

	/// <summary>
	/// An int, the same type as Unity's Application.targetFrameRate.
	/// </summary>
	public const int targetFrameRate = 30;

	/// <summary>
	/// Static rather than const, so it can be changed at runtime and every reader gets the current
	/// value instead of a compiled-in copy.
	/// </summary>
	public static float glow_duration = 0.1f;

	/// <summary>
	/// Dummy names are exact strings; changing a value, not only the field name, changes the string
	/// every caller passes on.
	/// </summary>
	public const string DUMMY_BIP001 = "Bip001";
	public const string DUMMY_PELVIS = "Bip001 Pelvis";
	public const string DUMMY_HIT = "Dummy_Hit";
	public const string DUMMY_WEAPON_ASTD = "Dummy_sword";
	public const string DUMMY_WEAPON_STD = "Dummy_B_swrod";
	public const string DUMMY_WEAPON_PROP = "Bip001 Prop1";
	// <!-- Scene 파일명 정의 Start -->
	public const string SCENE_SELECTCHARACTER = "SelectCharacter";
	public const string SCENE_CREATECHARACTER = "CreateCharacter";
	public const string SCENE_LOGIN = "Login";
	public const string SCENE_MAINUI = "MainUI";
	public const string SCENE_TITLE = "Title";
	// <!-- Scene 파일명 정의 End --!>

	// <!-- Cooltime Start -->
	public const float COOLTIME_EMOTICON = 0.5f;
	public const float COOLTIME_POSE = 0.5f;
	// <!-- Cooltime End --!>

	public const int DAMAGE_LIMIT = 5; 

	#region Hard coded assets bundle path
	
	/// <summary>
	/// Both paths are fixed literals with a suffix that must be kept character for character;
	/// nothing in this class builds or checks them.
	/// </summary>
	public const string IconAtlasAssetBundlePath = "Resource/UI/icon02ef5e8e8b0791c10c1f2268e340f230";

	public const string UIAssetBundlePath = "Resource/UI/uid009438334e9f8797e9dfd0dbcf54e0d";

	#endregion
	

	#region <<< Models >>>

	public const string MuShiName = "Priest";
		
	#endregion

	#region <<< Assets >>>

	// 추가적으로 필요할경우 SetBase에서 추가해주세요 .
	public const string DUMMY_Head = "Dummy_Head";
	public const string DUMMY_Eye = "Dummy_Eye";
	
	public const string DUMMY_Head_Top = "Dummy_Head_Top";
	public const string DUMMY_Head_Middle = "Dummy_Head_Middle";
	public const string DUMMY_Head_Bottom = "Dummy_Head_Bottom";
	
	public const string DUMMY_LWeapon = "Dummy_LWeapon";
	public const string DUMMY_RShield = "Dummy_RShield";
	public const string DUMMY_RBook = "Dummy_RBook";
	
	public const string DUMMY_B_LWeapon = "Dummy_B_LWeapon";
	public const string DUMMY_B_RWeapon = "Dummy_B_RWeapon";
	
	public const string DUMMY_B_LWeapon_Sword		= "Dummy_B_LWeapon_Sword";
	public const string DUMMY_B_LWeapon_Polearm		= "Dummy_B_LWeapon_Polearm";
	public const string DUMMY_B_LWeapon_Bow			= "Dummy_B_LWeapon_Bow";
	public const string DUMMY_B_LWeapon_Crossbow	= "Dummy_B_LWeapon_Crossbow";
	public const string DUMMY_B_LWeapon_ThRod		= "Dummy_B_LWeapon_ThRod";
	public const string DUMMY_B_LWeapon_Rod			= "Dummy_B_LWeapon_Rod";
	
	public const string DUMMY_B_RWeapon_Shield = "Dummy_B_RWeapon_Shield";
	
	public const string DUMMY_Prop_LWeapon = "Dummy_Prop_LWeapon";
	public const string DUMMY_Prop_RWeapon = "Dummy_Prop_RWeapon";
	
	public const string DUMMY_Mount = "Dummy_Mount";
	public const string DUMMY_MountBest = "Dummy_Mount_Best";
	
	public const string DUMMY_Root = "Dummy_Root";
	public const string DUMMY_Wing = "Dummy_ChiBang";

	public const int MAX_CURRENCY_ID = 1000;
	public const int MAX_CARD_ID = 40000000;
	
	#endregion

	#region Id definition

	//LuckyDraw
	public const int LuckyDrawNormal = 1;
	/// <summary>
	/// These ids only mean something within their own group: 3 is both LuckyDiamondNormal and
	/// ActivityMonthCard, and 2 is LuckyDrawAdvanced, ActivitySwipe and StarOp.
	/// </summary>
	public const int LuckyDrawAdvanced = 2;
	public const int LuckyDiamondNormal = 3;
	public const int LuckyDiamondAdvanced = 4;

	// Activation type of Mon thly card or Monthly login
	public const int ActivityMonthCard = 3;
	public const int ActivityWeekCard = 4;

	public const int ActivitySwipe = 2; //1. 강화 2. 별강화 3. 보석 4. 피의수련 

	/// <summary>
	/// The four operation ids run from 1 to 4 in the same order as the list on ActivitySwipe.
	/// </summary>
	public const int RefineOp = 1;
	public const int StarOp = 2;
	public const int JewelOp = 3;
	public const int BaptizeOp = 4;

	public const int PVPExpTicket = 54001;

	//channel id
	public const int RecentGroupId = 9999;  // Group of 10 servers' first server is group id
	public const int ServerPerGroup = 10;
	#endregion

}

/// <summary>
/// Unity's three-argument Color constructor sets alpha to 1, so every Color in this class is
/// opaque. The fields are static and not readonly, so assigning one changes it for every later
/// reader.
/// </summary>
public static class COLOR
{
	public static Color RedColor		= new Color( 1.0f,	0.0f,	0.0f );		//	빨간색
	public static Color RedDarkColor	= new Color( 0.471f,	0.18f,	0.165f );	//  TextLog 어두운 빨간색
	
	public static Color LightRedColor	= new Color( 1.0f,	0.251f,	0.251f );	//  TextLog 밝은 빨간색
	public static Color GrayColor		= new Color( 1.0f,	1.0f,	1.0f );	//	회색
	public static Color GreenColor		= new Color( 0.0f,	1.0f,	0.0f );	//	초록색
	public static Color BlueColor		= new Color( 0.0f,	0.0f,	1.0f );	//	파란색
	public static Color PurpleColor		= new Color( 1.0f,	0.0f,	1.0f );	//	보라색
	public static Color OrangeColor		= new Color( 1.0f,	0.5f,	0.0f );	//	주황색
	public static Color PinkColor		= new Color( 1.0f,	0.75f,	 0.79f );	//	분홍색
	
	public static Color BottleGreenColor	= new Color( 0.235f,	0.47f,		0.196f );	//	TextLog 진한 초록색
	public static Color LightGreenColor		= new Color( 0.533f,	0.878f,		0.305f );	//  TextLog 옅은 초록색

	public static Color WhiteColor		=	new Color( 1.0f, 1.0f, 1.0f );	//	하양색
	public static Color BeigeColor		=	new Color( 0.996f, 0.937f, 0.858f);
	public static Color NiggerBrown		=	new Color( 0.231f, 0.215f, 0.196f );
	public static Color BeigeDarkColor		= new Color( 0.55f, 0.494f, 0.427f);
	public static Color BlackColor		=	new Color( 0.0f, 0.0f, 0.0f );	//	검정색
	public static Color BlackDarkColor	= new Color( 0.188f, 0.18f, 0.164f);
	public static Color CostYellowColor	= new Color( 1f, 0.945f, 0.22f);

	#region <font color>
	public static Color TitleMonColor = new Color(1.0f, 0.352f, 0.309f);
	
	//Text color
	public static string NCostYellow = "[f5e98c]";
	/// <summary>
	/// Color strings in this class hold hex codes in square brackets for label text, with NEnd
	/// holding "[-]".
	/// </summary>
	public static string NGreen = "[36ff36]";
	public static string NRed   = "[FF4040]";

	//Quest GUI info
	public static string NBeige	= "[C1B5A6]";

	//Quest GUI price
	public static string NBeigeDark	= "[8B7E6D]";
	public static string NEnd	= "[-]";
	public static string Plus	= " + ";
	#endregion

	public static Color HitColor		= new Color( 1.0f, 0.5f, 0.5f );	//	눈이 아픈 빨강

	public static Color EffColor_Green	= new Color( 0.203f, 0.388f, 0.203f );
	public static Color EffColor_Red	= new Color( 0.588f, 0.258f, 0.219f );
	public static Color EffColor_Gray	= new Color( 0.286f, 0.286f, 0.286f );
	public static Color EffColor_Gray1	= new Color( 0.7f, 0.7f, 0.7f );
	public static Color EffColor_Orange	= new Color( 0.458f, 0.325f, 0.172f );

	//skill inventory UI, richtextlabel color
	public static string NSkillInventoryGreen = "[79FE54]";
	public static string NSkillInventoryRed = "[FE6854]";
	public static string NSkillInventoryBlue = "[4AB8B9]";
	public static string NSkillInventoryWordBig = "[FEEEDB]";
	public static string NSkillInventoryWordSmall = "[C1B5A6]";
	public static string NSkillInventoryCostYellow = "[EAD138]";
	public static string NSkillInventoryCostRed = "[EA3838]";

	public static string NPackageDetailNormal = "[E6D8C6]";

	public static Color PaleRedColor	= new Color( 0.949f, 0.2f, 0.2f );
	public static Color PaleGreenColor	= new Color( 0.407f, 0.729f, 0.258f );

	public static Color Coin_GlodColor		= new Color( 1f, 1f, 0.45f );
	public static Color Coin_VirtueColor	= new Color(0.721f, 0.658f, 1f);
	public static Color Coin_diamondColor	= new Color( 1f, 0.47f, 0.47f );
	public static Color Coin_PhysicalColor	= new Color( 1f, 0.937f, 0.862f );
	public static Color Coin_IqColor		= new Color( 0.431f, 0.878f, 1f );
	public static Color Coin_FashionColor	= new Color( 0.658f, 0.972f, 1f );
	public static Color Coin_DefaultColor	= new Color( 1f, 0.937f, 0.862f );

	//*   DecompositionMall   *//
	public static string Box_GreenColor		= "[648c5d]";  //绿
	public static string Box_BlueColor		= "[409DD6]";     //蓝
	public static string Box_PurpleColor		= "[7c72b0]";     //紫
	public static string Box_OrangeColor		= "[ff8522]";      //橙
	public static string Box_GlodColor		= "[b59120]";      //金

	//* tip color *//
	public static Color Tip_Default = new Color( 0.905f, 0.85f, 0.78f ); 

	/// <summary>
	/// Tip colors are written as fractions of 255: 0.38039216 is 97/255, so Tip_Green is the byte
	/// color 97, 166, 85.
	/// </summary>
	public static Color Tip_Green = new Color(0.38039216f, 0.6509804f, 0.33333334f);

	public static Color Tip_Blue = new Color(0.2509804f, 0.6156863f, 0.8392157f);

	public static Color Tip_Purple= new Color(0.42745098f, 0.36078432f, 0.76862746f);

	public static Color Tip_Orange = new Color(0.8509804f, 0.43529412f, 0.21568628f);

	public static Color Tip_Gold = new Color(0.8509804f, 0.6117647f, 0.011764706f);

	public static Color Tip_Pink = new Color(0.92156863f, 0.43137255f, 0.6117647f);

	public static Color Tip_Red = new Color(0.92156863f, 0.34117648f, 0.34117648f);

	public static Color Tip_Black = new Color(0.34901962f, 0.31764707f, 0.29411766f);

	//* chat color *//
	public static Color Chat_NormalName = new Color(1f, 0.78f, 0.44f);

	public static string Chat_P2PTargetYellow = "[E7D9C7]";

	public static string Chat_P2PTargetBlue = "[1494FF]";

	public static string Chat_ContentWhite = "[ffefdc]";

	public static string Chat_NameYellow = "[efb975]";

	//* push local content color *//
	public static Color EquipInfo_NormalFont = new Color(0.98f, 0.75f, 0.56f);

}

public static class TRADE_TYPE
{
	/// <summary>
	/// Each text is looked up through TEXT once, when TRADE_TYPE is first touched, and then kept as
	/// is.
	/// </summary>
	public static string BuySuccess = TEXT.LABEL("BuySuccess");
	public static string SellSuccess = TEXT.LABEL("SellSuccess");
	public static string OpenSuccess = TEXT.MESSAGE("Pet_OpenSuccess");
	public static string DecomposeSuccess = TEXT.MESSAGE("CardDecomSuccess");
	public static string CombineSuccess = TEXT.MESSAGE("CardCombSuccess");
	public static string BoxGetSuccess = TEXT.MESSAGE("BoxGetSuccess");
	public static string WorshipSuccess = TEXT.MESSAGE("WorshipSuccess");
}
public static class SOUND_PATH
{
    public static string BuySuccess = "Sound/system/item_buy";
    public static string BuyFaild = "Sound/system/no_money";

    public static string BtnClick1 = "Sound/system/button_click";
    public static string BtnClick2 = "Sound/system/button_click_2";
    /// <summary>
    /// Copies BtnClick2's value during initialization, which works because static fields are set in
    /// declaration order. Reassigning BtnClick2 later does not change this alias.
    /// </summary>
    public static string button_click_2 = BtnClick2;
    public static string BtnClick3 = "Sound/system/button_click_3";
	public static string BtnClick4 = "Sound/system/button_click_4";
	public static string BtnClick5 = "Sound/system/button_click_5";
	public static string BtnClick6 = "Sound/system/button_click_6";

    public static string GetReward = "Sound/system/reward_get";
	public static string GetReward_SaoDang = "Sound/system/reward_saodang";
	
		public static string QuestCount		= "Sound/system/quest_count";
		public static string QuestSuccess	= "Sound/system/quest_sucess";
	
	public static string EquipReinforce_JiHuo = "Sound/system/sys_equipreinforce_jihuo";
	public static string EquipReinforce_JinJie = "Sound/system/sys_equipreinforce_jinjie";
	
	public static string Card_Equip	= "Sound/system/card_equip";
}
