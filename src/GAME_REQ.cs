/*
 * Builds request packets and hands each one to the shared NET.m_protocol sender. Every method
 * follows the same path: it creates a new packet object, copies its arguments into that packet's
 * fields without checking or changing them, and calls Send. None of the methods returns a value or
 * keeps state of its own. Besides NET.m_protocol, the only outside state read here is
 * PLAYER.CurrentActorInfo, in the marriage request. BuyCard is the one method that passes a
 * caller-supplied callback to Send; the rest use the single-argument overload.
 */
using System.Collections.Generic;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;

public static partial class NET
{
	internal static partial class GAME_REQ
	{
		/// <summary>
		/// The packet is sent as constructed, with no fields set here, so the packet type by itself
		/// is the whole request. Many of the argument-free methods below work the same way.
		/// </summary>
		public static void Request_CampOpenWorship()
		{
			PKS_CZ_OPEN_CAMP_WORSHIP pkt = new PKS_CZ_OPEN_CAMP_WORSHIP();
			NET.m_protocol.Send(pkt);
		}

		public static void Request_CampOpenCelebrity()
		{
			PKS_CZ_OPEN_CAMP_CELEBRITY pkt = new PKS_CZ_OPEN_CAMP_CELEBRITY();
			NET.m_protocol.Send(pkt);
		}

		public static void Request_GetActivityTreasureTask()
		{
			PKS_CZ_GET_ACTIVITY_TREASURE_TASK pkt = new PKS_CZ_GET_ACTIVITY_TREASURE_TASK();
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// eventID is copied unchanged into EventId. No range or existence check happens on this
		/// side.
		/// </summary>
		public static void Request_TreasureKillMonster(int eventID)
		{
			PKS_CZ_TREASURE_KILL_MONSTER pkt = new PKS_CZ_TREASURE_KILL_MONSTER();
			pkt.EventId = eventID;
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// The caller's step value goes straight into the packet's step field.
		/// </summary>
		public static void Request_NeedTeamHelp(int step)
		{
			PKS_CZ_NEED_TEAM_HELP pkt = new PKS_CZ_NEED_TEAM_HELP();
			pkt.step = step;
			NET.m_protocol.Send(pkt);
		}

		public static void Request_IgnoreTeamHelp()
		{
			PKS_CZ_IGNORE_TEAM_HELP pkt = new PKS_CZ_IGNORE_TEAM_HELP();
			NET.m_protocol.Send(pkt);
		}

		public static void Request_CampBattleInfo()
		{
			PKS_CZ_CAMPBATTLE_INFO pkt = new PKS_CZ_CAMPBATTLE_INFO();
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// itemID is copied unchanged into ItemId.
		/// </summary>
		public static void Request_TreasureRandomEvent(int itemID)
		{
			PKS_CZ_TREASURE_RANDOM_EVENT pkt = new PKS_CZ_TREASURE_RANDOM_EVENT();
			pkt.ItemId = itemID;
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// The code string is sent exactly as given, with no trimming, length check or null check.
		/// An empty or null string therefore reaches CodeString unchanged.
		/// </summary>
		public static void Request_ActivationCode(string code)
		{
			PKS_CZ_ACTIVATION_CODE pkt = new PKS_CZ_ACTIVATION_CODE();
			pkt.CodeString = code;
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// The free flag is forwarded as-is. This method does not decide which branch applies; the
		/// caller chooses true or false.
		/// </summary>
		public static void Request_GetOfflineExp(bool free)
		{
			PKS_CZ_GET_OFFLINE_REWARD pkt = new PKS_CZ_GET_OFFLINE_REWARD();
			pkt.free = free;
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// The requested name is forwarded without any local validation, so length and character
		/// rules are not enforced in this method.
		/// </summary>
		public static void Request_ChangeName(string name)
		{
			PKS_CZ_CHANGE_NAME pkt = new PKS_CZ_CHANGE_NAME();
			pkt.name = name;
			NET.m_protocol.Send(pkt);
		}

		public static void Request_FirstReward()
		{
			PKS_CZ_GET_FIRST_REWARD pkt = new PKS_CZ_GET_FIRST_REWARD();
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// level is copied into the packet's Level field. Nothing here checks it against the
		/// player's actual level.
		/// </summary>
		public static void Request_GrowthFund(int level)
		{
			PKS_CZ_GET_GROWTH_FUND pkt = new PKS_CZ_GET_GROWTH_FUND();
			pkt.Level = level;
			NET.m_protocol.Send(pkt);
		}

		public static void Request_SantoFund(int rechargeType)
		{
			PKS_CZ_GET_SANTO_FUND pkt = new PKS_CZ_GET_SANTO_FUND();
			pkt.RechargeType = rechargeType;
			NET.m_protocol.Send(pkt);
		}

		public static void Request_AccumulateReward(int money)
		{
			PKS_CZ_ACCUMULATE_REWARD pkt = new PKS_CZ_ACCUMULATE_REWARD();
			pkt.Money = money;
			NET.m_protocol.Send(pkt);
		}

		public static void Request_DailyReward(int rechargeType)
		{
			PKS_CZ_DAILY_REWARD pkt = new PKS_CZ_DAILY_REWARD();
			pkt.RechargeType = rechargeType;
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// type defaults to 0 when omitted. For example, Request_SaveOrder("A1") sends OrderId "A1"
		/// with RechargeType 0, while Request_SaveOrder("A1", 2) sends RechargeType 2.
		/// </summary>
		public static void Request_SaveOrder(string order, int type = 0)
		{
			PKS_CZ_SAVE_ORDER pkt = new PKS_CZ_SAVE_ORDER();
			pkt.OrderId = order;
			pkt.RechargeType = type;
			NET.m_protocol.Send(pkt);
		}

		public static void Request_GetVIPReward(int vipLevel)
		{
			PKS_CZ_GET_VIP_REWARD pkt = new PKS_CZ_GET_VIP_REWARD();
			pkt.VipLevel = vipLevel;
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// page is passed through unchanged. No lower bound is applied, so negative values are sent
		/// as they are.
		/// </summary>
		public static void Request_GetRechargeHistory(int page)
		{
			PKS_CZ_GET_RECHARGE_HISTORY pkt = new PKS_CZ_GET_RECHARGE_HISTORY();
			pkt.Page = page;
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// Builds the delete-history packet and puts id into its OrderId field. This is the same
		/// field name that Request_SaveOrder fills.
		/// </summary>
		public static void Request_GetDeleteRechargeHistory(string id)
		{
			PKS_CZ_DELETE_RECHARGE_HISTORY pkt = new PKS_CZ_DELETE_RECHARGE_HISTORY();
			pkt.OrderId = id;
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// Money and diamond amounts use separate packet types: this one fills Money, and
		/// Request_DailyCostDiamond fills Diamond.
		/// </summary>
		public static void Request_DailyCost(int money)
		{
			PKS_CZ_DAILY_COST pkt = new PKS_CZ_DAILY_COST();
			pkt.Money = money;
			NET.m_protocol.Send(pkt);
		}

		public static void Request_DailyCostDiamond(int diamond)
		{
			PKS_CZ_DAILY_COST_DIAMOND pkt = new PKS_CZ_DAILY_COST_DIAMOND();
			pkt.Diamond = diamond;
			NET.m_protocol.Send(pkt);
		}

		public static void Request_AccumulateDiamond(int diamond)
		{
			PKS_CZ_ACCUMULATE_DIAMOND_REWARD pkt = new PKS_CZ_ACCUMULATE_DIAMOND_REWARD();
			pkt.Diamond = diamond;
			NET.m_protocol.Send(pkt);
		}

		public static void Request_GetGoddessPool()
		{
			PKS_CZ_GET_GODDESS_POOL pkt = new PKS_CZ_GET_GODDESS_POOL();
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// Paired with Request_GetGoddessPool. Each call sends its own bare packet, and neither
		/// method tracks whether the other was called.
		/// </summary>
		public static void Request_CloseGoddessPool()
		{
			PKS_CZ_CLOSE_GODDESS_POOL pkt = new PKS_CZ_CLOSE_GODDESS_POOL();
			NET.m_protocol.Send(pkt);
		}

		public static void Request_ActivateMounts(int type_id)
		{
			PKS_CZ_ACTIVATE_MOUNTS pkt = new PKS_CZ_ACTIVATE_MOUNTS();
			pkt.TypeId = type_id;
			NET.m_protocol.Send(pkt);
		}

		public static void Request_EquipTitle(int title_id)
		{
			PKS_CZ_EQUIP_TITLE pkt = new PKS_CZ_EQUIP_TITLE();
			pkt.TitleId = title_id;
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// page defaults to 0. For example, Requset_HonorBattleRank(1) sends camp 1, page 0.
		/// </summary>
		public static void Requset_HonorBattleRank(int camp, int page = 0)
		{
			PKS_CZ_CAMP_HONOR_BATTLE_RANK pkt = new PKS_CZ_CAMP_HONOR_BATTLE_RANK();
			pkt.camp = camp;
			pkt.page = page;
			NET.m_protocol.Send(pkt);
		}

		public static void Requset_HonorBattleReward()
		{
			PKS_CZ_CAMP_HONOR_BATTLE_REWARD pkt = new PKS_CZ_CAMP_HONOR_BATTLE_REWARD();
			NET.m_protocol.Send(pkt);
		}

		public static void Request_BuyGiftShop(int id)
		{
			PKS_CZ_BUY_GIFT_SHOP pkt = new PKS_CZ_BUY_GIFT_SHOP();
			pkt.Id = id;
			NET.m_protocol.Send(pkt);
		}

		public static void Request_GetBonusReward()
		{
			PKS_CZ_GET_BONUS_TREASURE pkt = new PKS_CZ_GET_BONUS_TREASURE();
			NET.m_protocol.Send(pkt);
		}

		public static void Request_ActivationBoss()
		{
			PKS_CZ_ACTIVATION_BOSS pkt = new PKS_CZ_ACTIVATION_BOSS();
			NET.m_protocol.Send(pkt);
		}

		public static void Request_RefreshDailyQuestStars(int taskId)
		{
			PKS_CZ_QUICK_REFRESH_DAILY_QUEST_STARS pkt = new PKS_CZ_QUICK_REFRESH_DAILY_QUEST_STARS();
			pkt.TaskId = taskId;
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// The level and star upgrades are separate bare packets. No mount id is passed, so the
		/// request carries only its packet type.
		/// </summary>
		public static void Request_MountStrengthenLevel()
		{
			PKS_CZ_MOUNTS_STRENGTHEN_LEVEL pkt = new PKS_CZ_MOUNTS_STRENGTHEN_LEVEL();
			NET.m_protocol.Send(pkt);
		}

		public static void Request_MountStrengthenStar()
		{
			PKS_CZ_MOUNTS_STRENGTHEN_STAR pkt = new PKS_CZ_MOUNTS_STRENGTHEN_STAR();
			NET.m_protocol.Send(pkt);
		}

		public static void Request_BindLanretixWeChat()
		{
			PKS_CZ_BIND_LANRETIX_WECHAT pkt = new PKS_CZ_BIND_LANRETIX_WECHAT();
			NET.m_protocol.Send(pkt);
		}

		public static void Request_EnterFamilyBar()
		{
			PKS_CZ_ENTER_FAMILY_BAR pkt = new PKS_CZ_ENTER_FAMILY_BAR();
			NET.m_protocol.Send(pkt);
		}

		public static void Request_GetPrivilegeGiftReward(int vipLevel)
		{
			PKS_CZ_GET_PRIVILEGE_GIFT_REWARD pkt = new PKS_CZ_GET_PRIVILEGE_GIFT_REWARD();
			pkt.VipLevel = vipLevel;
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// num is copied into the packet's Days field.
		/// </summary>
		public static void Request_GetContinuous(int num)
		{
			PKS_CZ_GET_RECHARGE_TREASURE_DAYS pkt = new PKS_CZ_GET_RECHARGE_TREASURE_DAYS();
			pkt.Days = num;
			NET.m_protocol.Send(pkt);
		}

		public static void Request_FBShare()
		{
			PKS_CZ_FACEBOOK_SHARE_REWARD pkt = new PKS_CZ_FACEBOOK_SHARE_REWARD();
			NET.m_protocol.Send(pkt);
		}

		public static void Request_GetFamilyWarInfo()
		{
			PKS_CZ_GET_FAMILY_WAR_INFO pkt = new PKS_CZ_GET_FAMILY_WAR_INFO();
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// filter and page are forwarded together in one packet, unchanged.
		/// </summary>
		public static void Request_OpenFamilyWarMember(int filter, int page)
		{
			PKS_CZ_OPEN_FAMILY_WAR_MEMBER pkt = new PKS_CZ_OPEN_FAMILY_WAR_MEMBER();
			pkt.Filter = filter;
			pkt.Page = page;
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// Copies the caller's ids into the packet's Uids collection one by one and then sends the
		/// packet.
		/// </summary>
		public static void Request_SaveFamilyWarMember(List<int> uidList)
		{
			PKS_CZ_SAVE_FAMILY_WAR_MEMBER pkt = new PKS_CZ_SAVE_FAMILY_WAR_MEMBER();
			// A null uidList throws here before anything is sent. An empty list still sends a
			// packet with no ids added. Duplicates and order are kept, so [5, 5, 9] adds 5, 5, 9.
			foreach (var item in uidList)
			{
				pkt.Uids.Add(item);
			}
			NET.m_protocol.Send(pkt);
		}

		public static void Request_GetFamilyWarReward()
		{
			PKS_CZ_GET_FAMILY_WAR_REWARD pkt = new PKS_CZ_GET_FAMILY_WAR_REWARD();
			NET.m_protocol.Send(pkt);
		}

		public static void Request_EnterFamilyWar(int dungeonId)
		{
			PKS_CZ_ENTER_FAMILY_WAR pkt = new PKS_CZ_ENTER_FAMILY_WAR();
			pkt.DungeonId = dungeonId;
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// instanceId defaults to 0. Request_CollectItem(3) therefore sends type 3 with instanceId
		/// 0.
		/// </summary>
		public static void Request_CollectItem(int type, int instanceId = 0)
		{
			PKS_CZ_COLLECT_ITEM pkt = new PKS_CZ_COLLECT_ITEM();
			pkt.type = type;
			pkt.instanceId = instanceId;
			NET.m_protocol.Send(pkt);
		}

		public static void Request_FamilyBattleObserver()
		{
			PKS_CZ_GET_FAMILY_WAR_OBSERVER_REWARD pkt = new PKS_CZ_GET_FAMILY_WAR_OBSERVER_REWARD();
			NET.m_protocol.Send(pkt);
		}

		public static void Request_RedPackWallInfo(int index)
		{
			PKS_CZ_GET_REDPACKET_WALL pkt = new PKS_CZ_GET_REDPACKET_WALL();
			pkt.index = index;
			NET.m_protocol.Send(pkt);
		}

		public static void Request_ResetRedPackWall()
		{
			PKS_CZ_RESET_REDPACKET_WALL pkt = new PKS_CZ_RESET_REDPACKET_WALL();
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// The state argument is written into the packet's type field.
		/// </summary>
		public static void Request_WeddingGoRegistry(int state)
		{
			PKS_CZ_LOVER_GET_ENGAGEMENT pkt = new PKS_CZ_LOVER_GET_ENGAGEMENT();
			pkt.type = state;
			NET.m_protocol.Send(pkt);
		}

		public static void Request_GetWeddingTimes()
		{
			PKS_CZ_LOVER_GET_WEDDINGTIMES pkt = new PKS_CZ_LOVER_GET_WEDDINGTIMES();
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// The time string is forwarded untouched; no format is checked here.
		/// </summary>
		public static void Request_ChooseWeddingTimes(string time)
		{
			PKS_CZ_LOVER_CHOOSE_WEDDINGTIME pkt = new PKS_CZ_LOVER_CHOOSE_WEDDINGTIME();
			pkt.weddingTime = time;
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// Combines the local player's uid with the lover's uid and the time string in one packet.
		/// </summary>
		public static void Request_GetMarriedRequest(int loverUid, string time)
		{
			PKS_CZ_LOVER_GET_MARRIED_REQUSET pkt = new PKS_CZ_LOVER_GET_MARRIED_REQUSET();
			// The sender uid is read from PLAYER.CurrentActorInfo at call time, not from an
			// argument. A current actor must already be set, otherwise this line fails before Send
			// is reached.
			pkt.uid = PLAYER.CurrentActorInfo.uid;
			pkt.loverUid = loverUid;
			pkt.weddingTime = time;
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// The answer type is an enum nested inside the packet class. The date string fills
		/// weddingTime, the same field that the request carries.
		/// </summary>
		public static void Request_GetMarriedAnswer(PKS_CZ_LOVER_GET_MARRIED_ANSWER.ANSWER answer, string date)
		{
			PKS_CZ_LOVER_GET_MARRIED_ANSWER pkt = new PKS_CZ_LOVER_GET_MARRIED_ANSWER();
			pkt.Answer = answer;
			pkt.weddingTime = date;
			NET.m_protocol.Send(pkt);
		}

		public static void Request_EnterMarriageDungeon()
		{
			PKS_CZ_ENTER_MARRIAGE_DUNGEON pkt = new PKS_CZ_ENTER_MARRIAGE_DUNGEON();
			NET.m_protocol.Send(pkt);
		}

		public static void Request_GetWeddingInfo()
		{
			PKS_CZ_LOVER_GET_LOVER_CARDINFO pkt = new PKS_CZ_LOVER_GET_LOVER_CARDINFO();
			NET.m_protocol.Send(pkt);
		}

		public static void Request_GetMarriageGift()
		{
			PKS_CZ_LOVER_GET_GIFTBAG pkt = new PKS_CZ_LOVER_GET_GIFTBAG();
			NET.m_protocol.Send(pkt);
		}

		public static void Request_GetDivorce()
		{
			PKS_CZ_LOVER_DIVORCE pkt = new PKS_CZ_LOVER_DIVORCE();
			NET.m_protocol.Send(pkt);
		}

		public static void Request_SendWeddingTrumpet()
		{
			PKS_CZ_LOVER_USE_WEDDINGSPEAKER pkt = new PKS_CZ_LOVER_USE_WEDDINGSPEAKER();
			NET.m_protocol.Send(pkt);
		}

		public static void Request_SendWeddingInvitation()
		{
			PKS_CZ_LOVER_SEND_WEDDINGINVITATION pkt = new PKS_CZ_LOVER_SEND_WEDDINGINVITATION();
			NET.m_protocol.Send(pkt);
		}

		public static void Request_GetLoverRanking()
		{
			PKS_CZ_LOVER_SHOW_RANK pkt = new PKS_CZ_LOVER_SHOW_RANK();
			NET.m_protocol.Send(pkt);
		}

		public static void Request_SelectWeddingDefaultItem()
		{
			PKS_CZ_LOVER_DEFAULT_SELECT pkt = new PKS_CZ_LOVER_DEFAULT_SELECT();
			NET.m_protocol.Send(pkt);
		}

		/// <summary>
		/// index is sent as SelectIndex. Request_SendFirework fills a field with the same name on a
		/// different packet type.
		/// </summary>
		public static void Request_SelectWeddingItem(int index)
		{
			PKS_CZ_LOVER_SELECT pkt = new PKS_CZ_LOVER_SELECT();
			pkt.SelectIndex = index;
			NET.m_protocol.Send(pkt);
		}

		public static void Request_GetWeddingCurrentIdentity()
		{
			PKS_CZ_LOVER_GET_CURRENT_IDENTITY pkt = new PKS_CZ_LOVER_GET_CURRENT_IDENTITY();
			NET.m_protocol.Send(pkt);
		}
		/// <summary>
		/// The text is sent as given, with no length or content filtering.
		/// </summary>
		public static void Request_SendBarrage(string barrage)
		{
			PKS_CZ_LOVER_SEND_BULLET_SCREEN pkt = new PKS_CZ_LOVER_SEND_BULLET_SCREEN();
			pkt.BulletScreen = barrage;
			NET.m_protocol.Send(pkt);
		}

		public static void Request_SendFirework(int index)
		{
			PKS_CZ_LOVER_SEND_FIREWORKS pkt = new PKS_CZ_LOVER_SEND_FIREWORKS();
			pkt.SelectIndex = index;
			NET.m_protocol.Send(pkt);
		}
		
		/// <summary>
		/// Sends grade, item uid and three lock flags. Each lockN argument maps directly onto
		/// lockindexN.
		/// </summary>
		public static void Request_BaptizeOne(int grade, ulong uid, bool lock1,bool lock2,bool lock3)
		{
			PKS_CZ_EQUIP_BATPIZE pkt = new PKS_CZ_EQUIP_BATPIZE();
			pkt.grade = grade;
            pkt.ItemUid = uid;
            pkt.lockindex1 = lock1;
            pkt.lockindex2 = lock2;
            pkt.lockindex3 = lock3;
            NET.m_protocol.Send(pkt);
		}

        /// <summary>
        /// Takes the same arguments as Request_BaptizeOne and fills the same field names, but
        /// builds the batch packet type instead.
        /// </summary>
        public static void Request_BaptizeTen(int grade, ulong uid, bool lock1, bool lock2, bool lock3)
        {
            PKS_CZ_EQUIP_BATPIZE_BATCH pkt = new PKS_CZ_EQUIP_BATPIZE_BATCH();
            pkt.grade = grade;
            pkt.ItemUid = uid;
            pkt.lockindex1 = lock1;
            pkt.lockindex2 = lock2;
            pkt.lockindex3 = lock3;
            NET.m_protocol.Send(pkt);
        }

        /// <summary>
        /// index is sent in the packet's num field, next to the grade and item uid.
        /// </summary>
        public static void Request_ChooseBaptize(int grade, ulong uid, int index)
        {
            PKS_CZ_EQUIP_BATPIZE_CHOOSE pkt = new PKS_CZ_EQUIP_BATPIZE_CHOOSE();
            pkt.grade = grade;
            pkt.ItemUid = uid;
            pkt.num = index;
            NET.m_protocol.Send(pkt);
        }

        /// <summary>
        /// This is the only method in the class that takes a callback. buynum fills num, and shopid
        /// and card_type_id are copied directly.
        /// </summary>
        public static void BuyCard(int card_type_id,int buynum,int shopid, NET.Callback_Request callback)
        {
            PKS_CC_CARD_BUY pkt = new PKS_CC_CARD_BUY();
            pkt.card_type_id = card_type_id;
            pkt.num = buynum;
            pkt.shopid = shopid;
            // Uses the Send overload that takes a callback, so the callback goes to the protocol
            // layer together with the packet.
            NET.m_protocol.Send(pkt, callback);
        }
	}
}
