/*
 * Assigns a fixed 32-bit message number to each packet type in this namespace by writing it into
 * the static Value member of the matching Engine.Foundation.Id<T> type. The whole table sits in
 * one static method, GenerateId, so the numbers take effect only when something calls it; any read
 * of Id<T>.Value for these types made before that call does not get its number from here. The
 * method takes no input, keeps no state of its own and returns nothing, so each call writes the
 * same numbers again. Nothing here compares values, so keeping two types from sharing a number is
 * up to whoever edits the list.
 */
namespace Message.Server.Game.Protocol.CZ
{

    /// <summary>
    /// Has no fields and one static method, so GenerateId can be called without creating an Api
    /// instance.
    /// </summary>
    public class Api
	{
		/// <summary>
		/// Empty constructor: creating an instance sets nothing up, and no instance is needed
		/// before calling GenerateId.
		/// </summary>
		public Api() {}

        /// <summary>
        /// Each statement passes one packet type as T and one number, so the number goes to the
        /// Value member of that closed type Id&lt;PKS_...&gt; rather than to a variable shared by
        /// all of them. The (uint) cast gives every right-hand side the same type: a literal such
        /// as 0x20000955 fits in int and C# types it as int, whereas 0x80000888 on the last line is
        /// above int.MaxValue (0x7FFFFFFF) and is already a uint literal.
        /// </summary>
        public static void GenerateId()
        {
            // 0x20000955 and 0x20000956 fall between 0x20000954 (PKS_CZ_DUNGEON_AREA_REWARD) and
            // 0x20000957 (PKS_CZ_BUY_TEAM_DUNGEON_COUNT) further down. The list from
            // PKS_CZ_ENTER_WORLD onward is in ascending order, but these lines sit ahead of it, so
            // anyone looking for a free number has to check both places.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_DUNGEON_LOTTERY>.Value = (uint)0x20000955;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_BUY_BENEFIT_DUGEON_COUNT>.Value = (uint)0x20000956;
            // 0x20004041 and 0x20004042 come after 0x20004001 (PKS_CZ_EXCHANGE) and before
            // 0x20006000 (PKS_CZ_PET_ACTIVATION) in the ascending list below. With 0x20004001,
            // they are the only numbers in the 0x20004xxx range assigned by this method.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_REFRESH_DAILY_QUEST_STARS>.Value = (uint)0x20004041;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_QUICK_REFRESH_DAILY_QUEST_STARS>.Value = (uint)0x20004042;
            // 0x20006400 is above 0x20006213 (PKS_CZ_FOLLOW_CAPTAIN) and below 0x20007000
            // (PKS_CZ_JOININ_CAMP), so it is the only number in the 0x200064xx range here.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_PLAYER_DETAIL_INFO>.Value = (uint)0x20006400;
            // 0x20007200 pairs with the 0x20007201 given to PKS_CZ_ANSWER_PVP_CHALLENGE further
            // down. Together they are the whole 0x200072xx range in this method.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_PVP_CHALLENGE>.Value = (uint)0x20007200;
            // 0x20007517 fills the slot between 0x20007516 (PKS_CZ_CHOOSE_MAP) and 0x20007518
            // (PKS_CZ_IGNORE_TEAM_HELP) in the block that starts at PKS_CZ_FAMILY_INFO.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_NEED_TEAM_HELP>.Value = (uint)0x20007517;
            // 0x10000311 is the smallest number in the method and the only one with top byte 0x10.
            // Every number before PKS_CZ_QueryNature has top byte 0x20. Its low digits 311 follow
            // the 0x20000310 given to PKS_CZ_CHAT, but because the top bytes differ the two are
            // different values.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GlobalCHAT>.Value = (uint)0x10000311;
            // From here to the end the numbers rise strictly, starting at 0x20000010, so a new
            // entry placed in order can be checked against its neighbours. The steps look like
            // decimal tens (0x20000010, 0x20000020, 0x20000030), but they are hex, so 0x20000020
            // minus 0x20000010 is 16, not 10.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ENTER_WORLD>.Value = (uint)0x20000010;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_LEAVE_WORLD>.Value = (uint)0x20000020;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_MOVE_ZONE>.Value = (uint)0x20000030;
            // 0x20000031 is one more than 0x20000030 (PKS_CZ_MOVE_ZONE). It is the only pair of
            // neighbours in this opening group that differ by one.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ZONE_CHANGECHANNEL>.Value = (uint)0x20000031;
            // The block from 0x20000110 to 0x20000150 mixes steps of 0x10 (0x20000110, 0x20000120,
            // 0x20000130) with single steps (0x20000140 to 0x20000146). After 0x20000146 the next
            // number is 0x20000150, which skips 0x20000147 to 0x2000014F.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CHARACTER_MOVE>.Value = (uint)0x20000110;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CHARACTER_ATTACK>.Value = (uint)0x20000120;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CHARACTER_TRIGGER>.Value = (uint)0x20000130;
            // 0x20000134 and 0x20000135 follow 0x20000130 directly, leaving 0x20000131 to
            // 0x20000133 unassigned before the next step up to 0x20000140.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CHARACTER_GOODS>.Value = (uint)0x20000134;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CHARACTER_COLLECT>.Value = (uint)0x20000135;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_REVIVE>.Value = (uint)0x20000140;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_HOLD>.Value = (uint)0x20000141;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CHARACTER_AUTOATTACK>.Value = (uint)0x20000142;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CHARACTER_AUTOPATHFINDING>.Value = (uint)0x20000143;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_SAVE_GUIDE>.Value = (uint)0x20000144;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_QUEST_WRAP>.Value = (uint)0x20000145;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_QUEST_PLAY_WRAP>.Value = (uint)0x20000146;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_EXAMINE_PC_INFO>.Value = (uint)0x20000150;
            // Between 0x20000210 and 0x20000276 the steps are irregular. For example, 0x20000213
            // is followed by 0x20000220, so 0x20000214 to 0x2000021F are not assigned by this
            // method, and 0x20000211 is skipped as well.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CARD_EQUIP>.Value = (uint)0x20000210;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ITEM_USE>.Value = (uint)0x20000212;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ITEM_SELL>.Value = (uint)0x20000213;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CARD_UNEQUIP>.Value = (uint)0x20000220;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CARD_UPGRADE>.Value = (uint)0x20000250;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CARD_EVOLUTION>.Value = (uint)0x20000260;
            // 0x20000262 follows 0x20000260 with 0x20000261 left out. After 0x20000263 the next
            // line jumps to 0x20000271, skipping 0x20000264 to 0x20000270.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ITEM_UNRAVEL>.Value = (uint)0x20000262;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_PC_EQUIP_INFO>.Value = (uint)0x20000263;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ITEM_REINFORCE>.Value = (uint)0x20000271;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ITEM_CALLREINFORCE>.Value = (uint)0x20000272;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ITEM_COMBIN>.Value = (uint)0x20000273;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_EMAILITEMS>.Value = (uint)0x20000274;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ADD_INVENTORY_COUNT>.Value = (uint)0x20000275;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ITEM_FORGE>.Value = (uint)0x20000276;
            // From 0x20000280 the numbers go up by two (0x20000280, 0x20000282, 0x20000284,
            // 0x20000286) and then by one (0x20000287, 0x20000288). Then 0x20000288 is followed by
            // 0x20000290, a jump of 8 in hex, and the list ends at 0x20000292 and 0x20000293.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_EQUIP_STRENGTHEN>.Value = (uint)0x20000280;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_EQUIP_STAR>.Value = (uint)0x20000282;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_EQUIP_MOSAIC>.Value = (uint)0x20000284;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_EQUIP_EXCISE>.Value = (uint)0x20000286;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_EQUIP_PUNCH>.Value = (uint)0x20000287;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_EQUIP_OPEN_REFINING>.Value = (uint)0x20000288;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_EQUIP_RESET_REFINING>.Value = (uint)0x20000290;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_EQUIP_INTENSIFY_REFINING>.Value = (uint)0x20000292;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ITEM_CONVERSION>.Value = (uint)0x20000293;
            // 0x20000310, 0x20000320 and 0x20000330 each go up by 0x10. No line gives any type
            // 0x20000311 to 0x2000031F in the 0x20 range.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CHAT>.Value = (uint)0x20000310;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_EMOTICON>.Value = (uint)0x20000320;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_POSE>.Value = (uint)0x20000330;
            // 0x20000400 is the only number in the 0x200004xx range. It is followed directly by
            // the consecutive run 0x20000500 to 0x20000503.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_QUEST_COMPLETE>.Value = (uint)0x20000400;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CHARACTER_BUFF>.Value = (uint)0x20000500;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CHARACTER_PET>.Value = (uint)0x20000501;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CHARACTER_MOUNT>.Value = (uint)0x20000502;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CHARACTER_APC>.Value = (uint)0x20000503;
            // The run from 0x20000600 to 0x20000608 leaves out 0x20000602. PKS_CZ_SKILL_SKILLSTART
            // has 0x20000601, PKS_CZ_SKILLBOTTON has 0x20000603, and no line here takes the value
            // between them.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CHARACTER_SKILL>.Value = (uint)0x20000600;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_SKILL_SKILLSTART>.Value = (uint)0x20000601;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_SKILLBOTTON>.Value = (uint)0x20000603;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_SKILL_SKILLREADY>.Value = (uint)0x20000604;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_SKILL_SKILLPROCESS>.Value = (uint)0x20000605;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_SKILLUP>.Value = (uint)0x20000606;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_AUTOSKILL>.Value = (uint)0x20000607;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_SKILL_BREAKTHROUGH>.Value = (uint)0x20000608;
            // 0x20000700 is followed by 0x20000702, leaving 0x20000701 unassigned. Later,
            // 0x20000705 is followed by 0x20000710, so 0x20000706 to 0x2000070F are unassigned
            // too.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_TIME_FILTER>.Value = (uint)0x20000700;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ADD_FRIEND>.Value = (uint)0x20000702;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_REMOVE_FRIEND>.Value = (uint)0x20000703;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_SEND_HEART>.Value = (uint)0x20000704;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_RECEIVE_HEART>.Value = (uint)0x20000705;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_SEARCH_FRIEND>.Value = (uint)0x20000710;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_FRIEND_LIST>.Value = (uint)0x20000711;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_PLAYER_NEARBY>.Value = (uint)0x20000712;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_HEART_LIST>.Value = (uint)0x20000713;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_FRIEND_DETAIL>.Value = (uint)0x20000714;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_HAS_NEW_HEART>.Value = (uint)0x20000715;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_FRIEND_CHALLENGE>.Value = (uint)0x20000716;
            // 0x20000800 stands alone between 0x20000716 (PKS_CZ_FRIEND_CHALLENGE) and 0x20000901.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CHANGE_STATE>.Value = (uint)0x20000800;
            // 0x20000901 to 0x20000904 start at 1 rather than 0, so no line here assigns
            // 0x20000900 itself.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_UNION_ADD>.Value = (uint)0x20000901;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_UNION_REMOVE>.Value = (uint)0x20000902;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_UNION_APPLY>.Value = (uint)0x20000903;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_UNION_INVITE>.Value = (uint)0x20000904;
            // From 0x20000910 to 0x20000950 the step is 0x10. Single steps then continue from
            // 0x20000950 to 0x20000959. The 0x20000955 and 0x20000956 in that range are set near
            // the top of the method, not here.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_DUNGEONSTATE>.Value = (uint)0x20000910;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ENTER_DUNGEON>.Value = (uint)0x20000920;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_RESET_DUNGEON_NUMBER>.Value = (uint)0x20000930;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_RESET_DUNGEON_STAMINA>.Value = (uint)0x20000940;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_LEAVE_DUNGEON>.Value = (uint)0x20000950;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_DUNGEON_END>.Value = (uint)0x20000951;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_DUNGEON_RAIDS>.Value = (uint)0x20000952;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_REFRESH_MONSTER>.Value = (uint)0x20000953;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_DUNGEON_AREA_REWARD>.Value = (uint)0x20000954;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_BUY_TEAM_DUNGEON_COUNT>.Value = (uint)0x20000957;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_QUICK_FINISH_DUNGEON>.Value = (uint)0x20000958;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_BUY_FAMILY_DUNGEON_COUNT>.Value = (uint)0x20000959;
            // After 0x20000959 the next number is 0x20000960. The two look like consecutive
            // decimal numbers, but the hex jump is 7, which skips 0x2000095A to 0x2000095F.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ENTER_FAMILY_DUNGEON>.Value = (uint)0x20000960;
            // 0x20001000 and 0x20001001 open the 0x200010xx range. The next line jumps to
            // 0x20001010, and from there to 0x20001040 the step is 0x10.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_ACTIVITY_REWARD>.Value = (uint)0x20001000;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_INTERACTION>.Value = (uint)0x20001001;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_EMAIL_ATTACHMENT>.Value = (uint)0x20001010;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_EMAIL_DELETE>.Value = (uint)0x20001020;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_EMAIL_READ>.Value = (uint)0x20001030;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_PICKUP_ATTACHMENT>.Value = (uint)0x20001040;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_EMAIL_OPENE_BOX>.Value = (uint)0x20001041;
            // 0x20001050 to 0x20001056 are consecutive. 0x20001060 follows on its own before the
            // 0x200011xx range.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ADD_WONDERLAND_C_NUMBER>.Value = (uint)0x20001050;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ADD_WONDERLAND_R_NUMBER>.Value = (uint)0x20001051;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_LEAVE_WONDERLAND>.Value = (uint)0x20001052;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_WONDERLAND_END>.Value = (uint)0x20001053;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_WONDERLAND_PRAYER>.Value = (uint)0x20001054;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_PRAYER_REWARD>.Value = (uint)0x20001055;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_RESET_PRAYER>.Value = (uint)0x20001056;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_AREA_REWARD>.Value = (uint)0x20001060;
            // 0x20001100 to 0x20001109 are consecutive. 0x20001109 goes to PKS_CZ_BATTLE_ENTER
            // even though the lines around it use the PKS_CZ_JJC_ prefix, so the numbering here
            // does not follow the name prefixes.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_ENTER>.Value = (uint)0x20001100;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_CHALLENGE_PC>.Value = (uint)0x20001101;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_REFRESH_CHALLENGER>.Value = (uint)0x20001102;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_CHALLENGE_NOW>.Value = (uint)0x20001103;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_BUY_CHALLENGE>.Value = (uint)0x20001104;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_SHOW_RANK>.Value = (uint)0x20001105;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_SHOW_VS_RECORD>.Value = (uint)0x20001106;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_ENABLE>.Value = (uint)0x20001107;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_CHALLENGE_FINISH>.Value = (uint)0x20001108;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_BATTLE_ENTER>.Value = (uint)0x20001109;
            // After 0x20001109 the numbering resumes at 0x20001120, not 0x20001110, leaving
            // 0x2000110A to 0x2000111F unassigned.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_SAVE_SKILL>.Value = (uint)0x20001120;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_VIDEO>.Value = (uint)0x20001121;
            // The 0x200020xx range uses only 0x20002001 to 0x20002007, starting at 1. The
            // 0x200021xx range that follows holds just 0x20002101 and 0x20002102.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_AbilityBookRecast>.Value = (uint)0x20002001;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_AbilityBookOpen>.Value = (uint)0x20002002;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ChooseAbilityRecast>.Value = (uint)0x20002003;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_PetGetResource>.Value = (uint)0x20002004;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_AbilityOpenSlot2>.Value = (uint)0x20002005;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_AbilityOpenSlot3>.Value = (uint)0x20002006;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_AbilityOpenSlot2And3>.Value = (uint)0x20002007;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_PET_BUY>.Value = (uint)0x20002101;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_PET_HATCH>.Value = (uint)0x20002102;
            // From 0x20003110 to 0x20003200, each entry is 0x10 (16) above the previous one. The
            // next three lines then go up by one from 0x20003204 to 0x20003206, leaving 0x20003201
            // to 0x20003203 unassigned.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_MONSTERCARD_UNEQUIP>.Value = (uint)0x20003110;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_MONSTERCARD_EQUIP>.Value = (uint)0x20003120;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_MONSTERCARD_REINFORCE>.Value = (uint)0x20003130;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_MONSTERCARD_COMBIN>.Value = (uint)0x20003140;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ADD_DEALNUM>.Value = (uint)0x20003150;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CARD_DEAL>.Value = (uint)0x20003160;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_INVITE_HUNTER>.Value = (uint)0x20003170;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_OPEN_TAVERN_BOX>.Value = (uint)0x20003180;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_TAVERN_BOX>.Value = (uint)0x20003190;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_REFRESH_TAVERN_BOX>.Value = (uint)0x20003200;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_SHOP>.Value = (uint)0x20003204;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_OPEN_SHOP>.Value = (uint)0x20003205;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_BUY_GIFT_SHOP>.Value = (uint)0x20003206;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_EXCHANGE>.Value = (uint)0x20004001;
            // 0x20006000 to 0x20006090 go up by 0x10. Then 0x20006091 to 0x20006094 follow in
            // single steps from 0x20006090.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_PET_ACTIVATION>.Value = (uint)0x20006000;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_PET_FIGHTING>.Value = (uint)0x20006010;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_PET_REVIVE>.Value = (uint)0x20006020;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_PET_GAIN_EXP>.Value = (uint)0x20006030;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_PET_RAISE_STAR>.Value = (uint)0x20006040;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_PET_REINCARNATION>.Value = (uint)0x20006050;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_PET_GAIN_REINFORCE_EXP>.Value = (uint)0x20006060;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_PET_ON_DEAD>.Value = (uint)0x20006070;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_PET_TREASURE>.Value = (uint)0x20006080;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_PET_MOUNTS>.Value = (uint)0x20006090;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_LEGEND_MOUNTS>.Value = (uint)0x20006091;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ACTIVATE_MOUNTS>.Value = (uint)0x20006092;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_MOUNTS_STRENGTHEN_LEVEL>.Value = (uint)0x20006093;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_MOUNTS_STRENGTHEN_STAR>.Value = (uint)0x20006094;
            // 0x20006200 to 0x20006213 are written like decimal numbers. 0x20006209 is followed by
            // 0x20006210, so the hex values 0x2000620A to 0x2000620F lie between them unassigned.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_INVITE_JOIN_TEAM>.Value = (uint)0x20006200;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ANSWER_INVITE_JOIN_TEAM>.Value = (uint)0x20006201;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CREATE_TEAM>.Value = (uint)0x20006202;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_JOIN_TEAM>.Value = (uint)0x20006203;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ANSWER_JOIN_TEAM>.Value = (uint)0x20006204;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_QUIT_TEAM>.Value = (uint)0x20006205;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_KICK_TEAM_MEMBER>.Value = (uint)0x20006206;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_DELETE_TEAM>.Value = (uint)0x20006207;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_PUBLISH_TEAM>.Value = (uint)0x20006208;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_TEAM_TYPE_LIST>.Value = (uint)0x20006209;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_UNPUBLISH_TEAM>.Value = (uint)0x20006210;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_TRANSFER_CAPTAIN>.Value = (uint)0x20006211;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ANSWER_TRANSFER_CAPTAIN>.Value = (uint)0x20006212;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_FOLLOW_CAPTAIN>.Value = (uint)0x20006213;
            // The steps in this run vary. 0x20007020 to 0x20007025 is 5, but 0x20007025 to
            // 0x20007030 is 0xB (11). 0x20007045 to 0x20007049 then go up by one, and 0x20007049
            // is followed by 0x20007050, a jump of 7.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_JOININ_CAMP>.Value = (uint)0x20007000;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_REPLACE_CAMP>.Value = (uint)0x20007010;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_TOTEM_CHARGED>.Value = (uint)0x20007020;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_ACQUISITION_TASK>.Value = (uint)0x20007025;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_FINISH_ACQUISITION_TASK>.Value = (uint)0x20007030;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_OPEN_ELECTION>.Value = (uint)0x20007035;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CAMP_VOTE>.Value = (uint)0x20007040;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CAMP_RUNFOR>.Value = (uint)0x20007045;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CAMP_WORSHIP>.Value = (uint)0x20007046;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CAMP_CELEBRITY>.Value = (uint)0x20007047;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CAMP_LEADERBOARD>.Value = (uint)0x20007048;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_OPEN_CAMP_WORSHIP>.Value = (uint)0x20007049;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_OPEN_CAMP_CELEBRITY>.Value = (uint)0x20007050;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_USE_CAMP_SPEAKER>.Value = (uint)0x20007051;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ANSWER_PVP_CHALLENGE>.Value = (uint)0x20007201;
            // 0x20007300 to 0x20007305 are consecutive, and the next range starts at 0x20007400.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_MAP_LOADING_DONE>.Value = (uint)0x20007300;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ENTER_TEAM_BOSS_DUNGEON>.Value = (uint)0x20007301;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_STRANGER_LIST>.Value = (uint)0x20007302;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_USE_SPEAKER>.Value = (uint)0x20007303;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_HEARTBEAT>.Value = (uint)0x20007304;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_BACK_TO_BARRACK>.Value = (uint)0x20007305;
            // In the 0x200074xx run the numbers are written in steps of 5 (0x20007400, 0x20007405,
            // 0x20007410). In hex the steps alternate between 5 and 0xB. From 0x20007430 the step
            // is 2, and then one from 0x20007432 to 0x20007436.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_FIRST_SEVEN_DAILY>.Value = (uint)0x20007400;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_REPARATION_FIRST_SEVEN_DAILY>.Value = (uint)0x20007405;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_WELFARE>.Value = (uint)0x20007410;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_SIGNING_DAILY>.Value = (uint)0x20007415;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_REPARATION_SIGNING_DAILY>.Value = (uint)0x20007420;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_LEVEL_REWARD>.Value = (uint)0x20007425;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_ONLINE_REWARD>.Value = (uint)0x20007430;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_GODDESS_POOL>.Value = (uint)0x20007432;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CLOSE_GODDESS_POOL>.Value = (uint)0x20007433;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_CHRISMAS_DAILY>.Value = (uint)0x20007434;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_REDPACKET_WALL>.Value = (uint)0x20007435;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_RESET_REDPACKET_WALL>.Value = (uint)0x20007436;
            // 0x20007500 to 0x20007533 are written like decimal numbers. 0x20007509 is followed by
            // 0x20007510, so 0x2000750A to 0x2000750F lie inside the block unassigned. The same
            // happens after 0x20007519 and after 0x20007529.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_FAMILY_INFO>.Value = (uint)0x20007500;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_SEARCH_FAMILY>.Value = (uint)0x20007501;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_JOIN_FAMILY>.Value = (uint)0x20007502;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CREATE_FAMILY>.Value = (uint)0x20007503;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_FAMILY_APPLY_LIST>.Value = (uint)0x20007504;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_FAMILY_APPLICATION_AGREE>.Value = (uint)0x20007505;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ASSIGN_FAMILY_TITLE>.Value = (uint)0x20007506;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_QUIT_FAMILY>.Value = (uint)0x20007507;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_KICK_FAMILY_MEMBER>.Value = (uint)0x20007508;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_FAMILY_RANK>.Value = (uint)0x20007509;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_FAMILY_BLESS>.Value = (uint)0x20007510;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_FAMILY_CONTENT_EDIT>.Value = (uint)0x20007511;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_HELP_FAMILY_MEMBER>.Value = (uint)0x20007512;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_UNFREEZE_FAMILY_CONTRIBUTION>.Value = (uint)0x20007513;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_FAMILY_PRACTICE>.Value = (uint)0x20007514;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_FAMILY_PRACTICE_INFO>.Value = (uint)0x20007515;
            // The number after 0x20007516 in this part of the list is 0x20007518. 0x20007517 is
            // assigned near the top of the method.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CHOOSE_MAP>.Value = (uint)0x20007516;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_IGNORE_TEAM_HELP>.Value = (uint)0x20007518;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_OFFLINE_LOGIN>.Value = (uint)0x20007519;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GIFT_CODE>.Value = (uint)0x20007520;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_FAMILY_DUNGEON_INFO>.Value = (uint)0x20007521;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_FAMILY_DUNGEON_FIRST>.Value = (uint)0x20007522;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_FAMILY_DUNGEON_SINGLE>.Value = (uint)0x20007523;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_FAMILY_DUNGEON_ACCUMULATE>.Value = (uint)0x20007524;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_FAMILY_DUNGEON_REWARD>.Value = (uint)0x20007525;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_LEAVE_FAMILY_DUNGEON>.Value = (uint)0x20007526;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_FAMILY_WAR_INFO>.Value = (uint)0x20007527;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_OPEN_FAMILY_WAR_MEMBER>.Value = (uint)0x20007528;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_SAVE_FAMILY_WAR_MEMBER>.Value = (uint)0x20007529;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_FAMILY_WAR_REWARD>.Value = (uint)0x20007530;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ENTER_FAMILY_WAR>.Value = (uint)0x20007531;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_COLLECT_ITEM>.Value = (uint)0x20007532;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_FAMILY_WAR_OBSERVER_REWARD>.Value = (uint)0x20007533;
            // 0x20007600 to 0x20007603 and 0x20007700 to 0x20007702 are short consecutive runs,
            // each starting at low digits 00.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_ACTIVITY_TREASURE_TASK>.Value = (uint)0x20007600;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_TREASURE_KILL_MONSTER>.Value = (uint)0x20007601;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_TREASURE_RANDOM_EVENT>.Value = (uint)0x20007602;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ACTIVATION_CODE>.Value = (uint)0x20007603;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CAMPBATTLE_INFO>.Value = (uint)0x20007700;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CHANGE_NAME>.Value = (uint)0x20007701;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_OFFLINE_REWARD>.Value = (uint)0x20007702;
            // 0x20007800 to 0x20007820 go up by one as written. Like the other decimal-looking
            // blocks, this run passes over 0x2000780A to 0x2000780F and 0x2000781A to 0x2000781F.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_SAVE_ORDER>.Value = (uint)0x20007800;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_RECHARGE_HISTORY>.Value = (uint)0x20007801;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_DELETE_RECHARGE_HISTORY>.Value = (uint)0x20007802;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_VIP_REWARD>.Value = (uint)0x20007803;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_FIRST_REWARD>.Value = (uint)0x20007804;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_GROWTH_FUND>.Value = (uint)0x20007805;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_SANTO_FUND>.Value = (uint)0x20007806;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ACCUMULATE_REWARD>.Value = (uint)0x20007807;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_DAILY_REWARD>.Value = (uint)0x20007808;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_DAILY_COST>.Value = (uint)0x20007809;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_TURNTABLE_HISTORY>.Value = (uint)0x20007810;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_TURNTABLE_REWARD>.Value = (uint)0x20007811;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_DAILY_COST_DIAMOND>.Value = (uint)0x20007812;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ACCUMULATE_DIAMOND_REWARD>.Value = (uint)0x20007813;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_BONUS_TREASURE>.Value = (uint)0x20007814;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_RECHARGE_TREASURE_RECEIVE>.Value = (uint)0x20007815;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_RECHARGE_TREASURE_DAYS>.Value = (uint)0x20007816;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_DIAMOND_TURNTABLE_REWARD>.Value = (uint)0x20007817;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ACTIVATION_BOSS>.Value = (uint)0x20007818;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ADD_OPEN_RECHARGE_TASK>.Value = (uint)0x20007819;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GET_PRIVILEGE_GIFT_REWARD>.Value = (uint)0x20007820;
            // From 0x20007900 the gaps widen. After 0x20007900 come 0x20007920 to 0x20007922, then
            // 0x20007950, 0x20007960 and 0x20007971, so most of the 0x200079xx range is not
            // assigned here.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_EQUIP_TITLE>.Value = (uint)0x20007900;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CAMP_HONOR_BATTLE_RANK>.Value = (uint)0x20007920;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_CAMP_HONOR_BATTLE_REWARD>.Value = (uint)0x20007921;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_BIND_LANRETIX_WECHAT>.Value = (uint)0x20007922;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ENTER_FAMILY_BAR>.Value = (uint)0x20007950;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_FACEBOOK_SHARE_REWARD>.Value = (uint)0x20007960;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_SHARE_RED_PACKET>.Value = (uint)0x20007971;
            // 0x20008000 to 0x20008011 follow the decimal-looking pattern (0x20008009, then
            // 0x20008010). The next run starts again at 0x20008030 rather than following on from
            // 0x20008011.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_LOVER_GET_ENGAGEMENT>.Value = (uint)0x20008000;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_LOVER_GET_WEDDINGTIMES>.Value = (uint)0x20008001;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_LOVER_CHOOSE_WEDDINGTIME>.Value = (uint)0x20008002;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_LOVER_GET_MARRIED_REQUSET>.Value = (uint)0x20008003;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_LOVER_GET_MARRIED_ANSWER>.Value = (uint)0x20008004;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_LOVER_DIVORCE>.Value = (uint)0x20008005;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_LOVER_GET_LOVER_CARDINFO>.Value = (uint)0x20008006;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_LOVER_GET_GIFTBAG>.Value = (uint)0x20008007;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_LOVER_USE_WEDDINGSPEAKER>.Value = (uint)0x20008008;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_LOVER_SEND_WEDDINGINVITATION>.Value = (uint)0x20008009;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_ENTER_MARRIAGE_DUNGEON>.Value = (uint)0x20008010;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_LOVER_SHOW_RANK>.Value = (uint)0x20008011;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_LOVER_GET_CURRENT_IDENTITY>.Value = (uint)0x20008030;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_LOVER_DEFAULT_SELECT>.Value = (uint)0x20008031;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_LOVER_SELECT>.Value = (uint)0x20008032;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_LOVER_SEND_BULLET_SCREEN>.Value = (uint)0x20008033;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_LOVER_SEND_FIREWORKS>.Value = (uint)0x20008034;
            // 0x20008040 to 0x20008042 are the highest numbers with top byte 0x20. The top byte
            // changes after them.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_EQUIP_BATPIZE>.Value = (uint)0x20008040;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_EQUIP_BATPIZE_BATCH>.Value = (uint)0x20008041;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_EQUIP_BATPIZE_CHOOSE>.Value = (uint)0x20008042;
            // The last four numbers leave the 0x20 top byte. 0x21000001 and 0x21000010 share 0x21,
            // 0x22000010 has 0x22, and 0x80000888 has 0x80.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_QueryNature>.Value = (uint)0x21000001;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_Operation>.Value = (uint)0x21000010;
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_Command>.Value = (uint)0x22000010;
            // 0x80000888 is the largest value here and the only one above int.MaxValue. As a uint
            // it is 2147485832. If the same bits were read as an int, the top bit would make it
            // -2147481464.
            Engine.Foundation.Id<global::Message.Server.Game.Protocol.CZ.PKS_CZ_GM_COMMAND>.Value = (uint)0x80000888;
        }
	}
}
