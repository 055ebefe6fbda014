/*
 * Handles server-to-client game messages: each handler parses one protocol message from the
 * MemoryStream with NET.m_protocol.OnMessageParse, then writes the result into a manager singleton
 * or opens a UI panel. Most handlers only forward the parsed message, to Friends, HunterManager or
 * INTERACTION. The heavier ones convert reward items through PLAYER.ParseReward, rebuild the lists
 * held by FamilyDungeonManager and HonorBattleManager before asking them to redraw, or fill fixed
 * three-slot rank tables. Every handler returns true once its work is done. ReleaseFashionQuest
 * stands apart: it removes a fashion-release quest and refreshes the panels that show it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using Message.Server.Game.Protocol.ZC;
using Util;


public static partial class NET
{
	internal static partial class GAME_RES
	{
		#region FamilyDungeon
		/// <summary>
		/// Sorts the reward items into three lists by source (First, Damage, Pass) and hands all
		/// three to FamilyDungeonManager in one call. Each item's numeric RewardId is turned into a
		/// string, because that is the form PLAYER.ParseReward takes. An empty source list gives an
		/// empty list, not null.
		/// </summary>
		public static bool OnFamilyDungeonReward(MemoryStream stream)
		{
			PKS_ZC_FAMILY_DUNGEON_REWARD msg = NET.m_protocol.OnMessageParse<PKS_ZC_FAMILY_DUNGEON_REWARD>(stream);

			FamilyDungeonManager dungeonMgr = FamilyDungeonManager.Inst;
			List<PLAYER.RewardInfo> fistRewards = new List<PLAYER.RewardInfo>();
			List<PLAYER.RewardInfo> hardRewards = new List<PLAYER.RewardInfo>();
			List<PLAYER.RewardInfo> firstToDamageRewards = new List<PLAYER.RewardInfo>();
			for (int i = 0; i < msg.First.Count; i++)
			{
				PKS_ZC_REWARD_ITEM item = msg.First[i];
				int rewardId = item.RewardId;
				PLAYER.RewardInfo info = PLAYER.ParseReward(rewardId.ToString(), item.Number);
				fistRewards.Add(info);
			}

			for (int i = 0; i < msg.Damage.Count; i++)
			{
				PKS_ZC_REWARD_ITEM item = msg.Damage[i];
				int rewardId = item.RewardId;
				PLAYER.RewardInfo info = PLAYER.ParseReward(rewardId.ToString(), item.Number);
				hardRewards.Add(info);
			}

			for (int i = 0; i < msg.Pass.Count; i++)
			{
				PKS_ZC_REWARD_ITEM item = msg.Pass[i];
				PLAYER.RewardInfo info = PLAYER.ParseReward(item.RewardId.ToString(), item.Number);
				firstToDamageRewards.Add(info);
			}
			// The lists are passed in this order: First items, Damage items, Pass items.
			dungeonMgr.OnRecGetReward(fistRewards, hardRewards, firstToDamageRewards);
			return true;
		}

		/// <summary>
		/// Splits the boss-kill rewards: gold and exp entries are summed into two totals and every
		/// other entry is kept as an item. KillBossReward is cleared first so rewards from an
		/// earlier kill do not carry over.
		/// </summary>
		public static bool OnFamilyDungeonKillReward(MemoryStream stream)
		{
			PKS_ZC_FAMILY_DUNGEON_KILL_REWARD msg = NET.m_protocol.OnMessageParse<PKS_ZC_FAMILY_DUNGEON_KILL_REWARD>(stream);
			FamilyDungeonManager dungeonMgr = FamilyDungeonManager.Inst;
			int killExp = 0;
			int killGold = 0;
			dungeonMgr.KillBossReward.Clear();
			for (int i = 0; i < msg.Rewards.Count; i++)
			{
				PKS_ZC_REWARD_ITEM item = msg.Rewards[i];
				PLAYER.RewardInfo info = PLAYER.ParseReward(item.RewardId.ToString(), item.Number);

				if (info.Type == PLAYER.RewardInfo.RewardType.GOLD)
				{
					// Num is a string in RewardInfo, so it is parsed before adding. For example,
					// two gold entries of "100" and "50" give KillBossGold 150.
					killGold += int.Parse(info.Num);
				}
				else if (info.Type == PLAYER.RewardInfo.RewardType.EXP)
				{
					killExp += int.Parse(info.Num);
				}
				else
				{
					dungeonMgr.KillBossReward.Add(info);
				}


			}

			// The totals are stored before ShowKillBoss runs, so that call sees this kill's gold
			// and exp. A message with no gold or exp entries sets them to 0.
			dungeonMgr.KillBossGold = killGold;
			dungeonMgr.KillBossExp = killExp;
			dungeonMgr.ShowKillBoss();
			dungeonMgr.UpdateNextDungeon();
			return true;
		}

		/// <summary>
		/// Builds the data for the leave-dungeon result screen, including a ten-slot appearance
		/// array for the character shown on it. The wait indicator is released before anything
		/// else.
		/// </summary>
		public static bool OnFamilyDungeonLeaveReward(MemoryStream stream)
		{
			PKS_ZC_FAMILY_DUNGEON_LEAVE_REWARD msg = NET.m_protocol.OnMessageParse<PKS_ZC_FAMILY_DUNGEON_LEAVE_REWARD>(stream);
			FamilyDungeonManager dungeonMgr = FamilyDungeonManager.Inst;
			UI.ReleaseWait();
			// With no Info block, the screen shows the local player: the damage, accumulated
			// damage, rank and per-player damage arguments are 0, IsBreak is false, and the
			// appearance and level come from PLAYER.CurrentActorInfo.
			if (msg.Info == null)
			{
				// The array has ten slots indexed by SLOT. HEAD_BOTTOM, FASION_TOP and
				// FASION_CLOTH are set to 0 in both branches.
				int[] equip = new int[10];
				equip[(int)SLOT.WEAPON] = PLAYER.CurrentActorInfo.weaponBL;
				equip[(int)SLOT.HEAD_BOTTOM] = 0;
				equip[(int)SLOT.HEAD_TOP] = PLAYER.CurrentActorInfo.headTopId;
				equip[(int)SLOT.HEAD_CENTER] = PLAYER.CurrentActorInfo.headMiddleId;
				equip[(int)SLOT.FASION_TOP] = 0;
				equip[(int)SLOT.FASION_CLOTH] = 0;
				equip[(int)SLOT.FASION_BOTTOM] = PLAYER.CurrentActorInfo.rootId;
				dungeonMgr.ShowLeaveReward(msg.DeadCount, 0, 0, false, 0, PLAYER.CurrentActorInfo.level, CampManager.CampLvName, 0, PLAYER.CurrentActorInfo.name, PLAYER.CurrentActorInfo.Camp, equip);
			}
			else
			{
				int[] equip = new int[10];
				equip[(int)SLOT.WEAPON] = msg.Info.dummyBLWeapon;
				equip[(int)SLOT.HEAD_BOTTOM] = 0;
				equip[(int)SLOT.HEAD_TOP] = msg.Info.dummyHeadTop;
				equip[(int)SLOT.HEAD_CENTER] = msg.Info.dummyHeadMiddle;
				equip[(int)SLOT.FASION_TOP] = 0;
				equip[(int)SLOT.FASION_CLOTH] = 0;
				equip[(int)SLOT.FASION_BOTTOM] = msg.Info.dummyRoot;
				// With Info present, the appearance, level, name and camp come from the message.
				// The title is computed from msg.Info.prestige through CampManager.GetPeerage, not
				// read from CampManager.CampLvName.
				dungeonMgr.ShowLeaveReward(msg.DeadCount, (ulong)msg.Damage, msg.AccumulateDamage, msg.IsBreak, msg.DamageRank,
										   msg.Info.level, CampManager.GetPeerage(msg.Info.prestige), msg.Info.Damage, msg.Info.name, (CampType)msg.Info.camp, equip);
			}
			return true;
		}

		/// <summary>
		/// Refreshes two damage tables. BattleMemHis is cleared and rebuilt from msg.Single.
		/// BattleMem, keyed by uid, is merged with msg.Current and is never cleared here, so
		/// players missing from a later message keep their last damage.
		/// </summary>
		public static bool OnFamilyDungeonBattleInfo(MemoryStream stream)
		{
			PKS_ZC_FAMILY_DUNGEON_VIEW msg = NET.m_protocol.OnMessageParse<PKS_ZC_FAMILY_DUNGEON_VIEW>(stream);
			FamilyDungeonManager dungeonMgr = FamilyDungeonManager.Inst;
			dungeonMgr.BattleMemHis.Clear();
			for (int i = 0; i < msg.Single.Count; i++)
			{
				PKS_ZC_FAMILY_DUNGEON_VIEW_ITEM item = msg.Single[i];
				FamilyDungeonManager.DamageInfo info = new FamilyDungeonManager.DamageInfo();
				// Rank is the 1-based position in msg.Single, so the order of that list is the
				// displayed ranking: the third entry gets Rank 3.
				info.Rank = i + 1;
				info.Camp = item.camp;
				info.Name = item.name;
				info.Damage = (ulong)item.damage;
				dungeonMgr.BattleMemHis.Add(info);
			}

			for (int i = 0; i < msg.Current.Count; i++)// 当前玩家伤害
			{
				PKS_ZC_FAMILY_DUNGEON_VIEW_ITEM item = msg.Current[i];
				// Entries with zero damage are skipped, so they neither create a BattleMem row nor
				// reset an existing one.
				if (item.damage == 0)
				{
					continue;
				}
				if (dungeonMgr.BattleMem.ContainsKey(item.uid))
				{
					// Only Damage is overwritten for a uid already known; the stored camp and name
					// stay as first recorded.
					dungeonMgr.BattleMem[item.uid].Damage = (ulong)item.damage;
				}
				else
				{
					FamilyDungeonManager.DamageInfo info = new FamilyDungeonManager.DamageInfo();
					info.Damage = (ulong)item.damage;
					info.Camp = item.camp;
					info.Name = item.name;
					info.Uid = item.uid;
					dungeonMgr.BattleMem.Add(item.uid, info);
				}

			}
			// The player count is written to the dungeon at CurId even when the player is outside
			// it, but the view is redrawn only while IsInFamilyDungeon is true.
			dungeonMgr.Infos[dungeonMgr.CurId].BattleMemCnt = msg.pcNum;
			if (dungeonMgr.IsInFamilyDungeon())
			{
				dungeonMgr.UpdateBattleInfo(dungeonMgr.CurId);
			}
			return true;
		}

		/// <summary>
		/// Shows feedback for a purchase of family dungeon entries. Success shows the
		/// trade-complete box, while too few diamonds and no remaining count each show a floating
		/// message. Any other result shows nothing.
		/// </summary>
		public static bool OnRecFamilyDungeonBuy(MemoryStream stream)
		{
			PKS_ZC_BUY_FAMILY_DUNGEON_COUNT res = NET.m_protocol.OnMessageParse<PKS_ZC_BUY_FAMILY_DUNGEON_COUNT>(stream);
			if (res.result == PKS_ZC_BUY_FAMILY_DUNGEON_COUNT.RESULT.SUCCESS)
			{
				UI.TradeCompleteBox(TRADE_TYPE.BuySuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.BuySuccess);
			}
			else if (res.result == PKS_ZC_BUY_FAMILY_DUNGEON_COUNT.RESULT.DIAMOND)
			{
                UI.FloatingBox(TEXT.LABEL("DiamondNotEnough"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
			}
			else if (res.result == PKS_ZC_BUY_FAMILY_DUNGEON_COUNT.RESULT.COUNT)
			{
                UI.FloatingBox(TEXT.LABEL("WonderLandTimeNotEnough"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
			}
			return true;
		}
		#endregion
		#region friend

		/// <summary>
		/// Each friend handler below parses its message and passes it unchanged to the matching
		/// static method on Friends, which does the actual work.
		/// </summary>
		public static bool OnFriendListResult(MemoryStream stream)
		{
			PKS_ZC_FRIEND_LIST msg = NET.m_protocol.OnMessageParse<PKS_ZC_FRIEND_LIST>(stream);
			Friends.FriendListResult(msg);
			return true;
		}


		public static bool OnNearByResult(MemoryStream stream)
		{
			PKS_ZC_PLAYER_NEARBY msg = NET.m_protocol.OnMessageParse<PKS_ZC_PLAYER_NEARBY>(stream);
			Friends.NearByResult(msg);
			return true;
		}

		public static bool OnHeartListResult(MemoryStream stream)
		{
			PKS_ZC_HEART_LIST msg = NET.m_protocol.OnMessageParse<PKS_ZC_HEART_LIST>(stream);
			Friends.HeartListResult(msg);
			return true;
		}

		public static bool OnFindFriendResult(MemoryStream stream)
		{
			PKS_ZC_SEARCH_FRIEND_INFO msg = NET.m_protocol.OnMessageParse<PKS_ZC_SEARCH_FRIEND_INFO>(stream);
			Friends.FindResult(msg);
			return true;
		}

		public static bool OnFriendDetail(MemoryStream stream)
		{
			PKS_ZC_PLAYER_DETAIL_INFO msg = NET.m_protocol.OnMessageParse<PKS_ZC_PLAYER_DETAIL_INFO>(stream);
			Friends.DetailResult(msg);
			return true;
		}

		public static bool OnAddFriend(MemoryStream stream)
		{
			PKS_ZC_ADD_FRIEND msg = NET.m_protocol.OnMessageParse<PKS_ZC_ADD_FRIEND>(stream);
			Friends.OnAddFriend(msg);
			return true;
		}
		public static bool OnRemoveFriend(MemoryStream stream)
		{
			PKS_ZC_REMOVE_FRIEND msg = NET.m_protocol.OnMessageParse<PKS_ZC_REMOVE_FRIEND>(stream);
			Friends.OnRemoveFriend(msg);
			return true;
		}
		public static bool OnSendHeart(MemoryStream stream)
		{
			PKS_ZC_SEND_HEART msg = NET.m_protocol.OnMessageParse<PKS_ZC_SEND_HEART>(stream);
			Friends.OnSendHeart(msg);
			return true;
		}
		public static bool OnReceiveHeart(MemoryStream stream)
		{
			PKS_ZC_RECEIVE_HEART msg = NET.m_protocol.OnMessageParse<PKS_ZC_RECEIVE_HEART>(stream);
			Friends.OnReceiveHeart(msg);
			return true;
		}

		public static bool OnNotiFyHeart(MemoryStream stream)
		{
			PKS_ZC_NOTIFY_HEART msg = NET.m_protocol.OnMessageParse<PKS_ZC_NOTIFY_HEART>(stream);
			Friends.OnNotifyHeart(msg);
			return true;
		}
		public static bool OnNewHeart(MemoryStream stream)
		{
			PKS_ZC_HAS_NEW_HEART msg = NET.m_protocol.OnMessageParse<PKS_ZC_HAS_NEW_HEART>(stream);
			Friends.OnNewHeart(msg);
			return true;
		}

		/// <summary>
		/// Starts a friend duel. It closes the friend list and friend info panels, places both
		/// fighters at fixed map positions, and starts JJCManager with their ids and scripts.
		/// </summary>
		public static bool OnFriendChallenge(MemoryStream stream)
		{
			PKS_ZC_FRIEND_CHALLENGE msg = NET.m_protocol.OnMessageParse<PKS_ZC_FRIEND_CHALLENGE>(stream);
			Panel_Friends friend = UI.GetPanel<Panel_Friends>();
			friend.SetVisible(false, false);

			Panel_FriendsInfo friendInfo = UI.GetPanel<Panel_FriendsInfo>();
			friendInfo.SetVisible(false, false);

			Panel_Arena.myId = PLAYER.current_character_Id;
			bool isSelfBlue1 = false;
			bool isSelfBlue2 = false;
			bool isSelfBlue = false;
			// The second argument is true for info1 and false for info2. Each call also returns,
			// through isSelfBlue1 or isSelfBlue2, the side flag for that character.
			Share.Actor_Info info1 = ParseReplyCharacterInfo(msg.info1, true, out isSelfBlue1);
			Share.Actor_Info info2 = ParseReplyCharacterInfo(msg.info2, false, out isSelfBlue2);
			List<int> friendChallenger = new List<int>();
			Singleton<CharacterManager>.inst.BindPVPPC(info1, new Vec2(998.5f, 1003.3f));
			Singleton<CharacterManager>.inst.BindPVPPC(info2, new Vec2(993.8f, 998.63f));
			// Ids and scripts are both added in info1, info2 order, so index 0 of each list
			// belongs to the same fighter.
			friendChallenger.Add(info1.id);
			friendChallenger.Add(info2.id);
			List<string> script = new List<string>();
			script.Add(msg.script1);
			script.Add(msg.script2);
			// The local player is found by comparing names with the current actor. If info1's name
			// does not match, info2's flag is used.
			if (info1.name == PLAYER.CurrentActorInfo.name)
			{
				isSelfBlue = isSelfBlue1;
			}
			else
			{
                isSelfBlue = isSelfBlue2;
			}
			Singleton<JJCManager>.inst.Init(isSelfBlue, friendChallenger, script, false, false);
			return true;
		}

		public static bool OnAskPVPChallenge(MemoryStream stream)
		{
			PKS_ZC_ASK_PVP_CHALLENGE msg = NET.m_protocol.OnMessageParse<PKS_ZC_ASK_PVP_CHALLENGE>(stream);
			Friends.OnAskPVPChallenge(msg);
			return true;
		}

		public static bool OnPVPChallenge(MemoryStream stream)
		{
			PKS_ZC_PVP_CHALLENGE msg = NET.m_protocol.OnMessageParse<PKS_ZC_PVP_CHALLENGE>(stream);
			Friends.OnPVPChallenge(msg);
			return true;
		}
		#endregion
		#region chat

		/// <summary>
		/// For each entry in the stranger list, updates the chatter with that uid to the given
		/// level and online state in ChatManager. An empty list changes nothing.
		/// </summary>
		public static bool OnReflushOnLine(MemoryStream stream)
		{
			PKS_ZC_STREANGER_LIST msg = NET.m_protocol.OnMessageParse<PKS_ZC_STREANGER_LIST>(stream);
			for (int i = 0; i < msg.strangerList.Count; i++)
			{
				PKS_ZC_STREANGER_LIST.STRANGER_INFO info = msg.strangerList[i];
				ChatManager.Inst.UpdateChatter(info.uid, info.level, info.online);
			}
			return true;
		}
		/// <summary>
		/// Notifies the player that someone has viewed them: the sender's name is placed into the
		/// "Peeded" message template.
		/// </summary>
		public static bool OnNotifyPeeded(MemoryStream stream)
		{
			PKS_ZC_NOTIFY_PEEPED msg = NET.m_protocol.OnMessageParse<PKS_ZC_NOTIFY_PEEPED>(stream);
			UI.FloatingBox(string.Format(TEXT.MESSAGE("Peeded"), msg.name), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
			return true;
		}
		#endregion
		#region HonorBattle
		/// <summary>
		/// 荣誉战战场信息更新
		/// </summary>
		private static bool HonorBattleInfo(MemoryStream stream)
		{
			// Updates the kill counts and the top-three ranks first, then redraws the widget and
			// panel so both show the new values.
			var msg = NET.m_protocol.OnMessageParse<PKS_ZC_CAMP_HONOR_BATTLE_NOTIFY>(stream);
			UpdateRankInfo(msg);
			var honorBattleMgr = Singleton<HonorBattleManager>.inst;

			honorBattleMgr.UpdateWidgetRank();
			honorBattleMgr.UpdatePanelInfo();

			return true;
		}

		/// <summary>
		/// 刷新排行信息
		/// </summary>
		private static void UpdateRankInfo(PKS_ZC_CAMP_HONOR_BATTLE_NOTIFY msg)
		{
			var honorBattleMgr = Singleton<HonorBattleManager>.inst;

			honorBattleMgr.FreedomKill = msg.freedomKillCnt;
			honorBattleMgr.RoyalKill = msg.royalKillCnt;

			// Entries after the third in msg.rankList are ignored.
			for (int i = 0; i < 3; ++i)
			{
				if (i < msg.rankList.Count)
				{
					var rankItem = msg.rankList[i];

					honorBattleMgr.UpdateRankInfo(rankItem.name, rankItem.score, rankItem.camp, rankItem.rank);
				}
				else
				{
					honorBattleMgr.UpdateRankInfo(string.Empty, 0, 0, i + 1);
				}
			}
		}

		/// <summary>
		/// 荣誉战战场全部信息
		/// </summary>
		private static bool HonorBattleAllInfo(MemoryStream stream)
		{
			var msg = NET.m_protocol.OnMessageParse<PKS_ZC_CAMP_HONOR_BATTLE_ALL_INFO>(stream);
			var honorBattleMgr = Singleton<HonorBattleManager>.inst;

			// Sets the player's own score, kills and deaths, then reuses UpdateRankInfo on the
			// nested battleInfo. Unlike HonorBattleInfo, it does not redraw the widget or panel.
			honorBattleMgr.OwnScore = msg.score;
			honorBattleMgr.OwnKill = msg.killCnt;
			honorBattleMgr.OwnDead = msg.killedCnt;
			UpdateRankInfo(msg.battleInfo);

			return true;
		}

		/// <summary>
		/// 荣誉战战场结束
		/// </summary>
		private static bool HonorBattleEnd(MemoryStream stream)
		{
			var msg = NET.m_protocol.OnMessageParse<PKS_ZC_CAMP_HONOR_BATTLE_END>(stream);
			var honorBattleMgr = Singleton<HonorBattleManager>.inst;

			honorBattleMgr.FreedomScore = msg.freedomScore;
			honorBattleMgr.RoyalScore = msg.royalScore;

			// Each pass fills slot i for both camps: the freedom list is written with camp 1 and
			// the royal list with camp 2. A short list is padded with blank entries ranked i+1, as
			// in UpdateRankInfo.
			for (int i = 0; i < 3; ++i)
			{
				if (i < msg.freedomRankList.Count)
				{
					var rankItem = msg.freedomRankList[i];

					honorBattleMgr.UpdateEndRankInfo(rankItem.name, rankItem.score, 1, rankItem.rank);
				}
				else
				{
					honorBattleMgr.UpdateEndRankInfo(string.Empty, 0, 1, i + 1);
				}

				if (i < msg.royalRankList.Count)
				{
					var rankItem = msg.royalRankList[i];

					honorBattleMgr.UpdateEndRankInfo(rankItem.name, rankItem.score, 2, rankItem.rank);
				}
				else
				{
					honorBattleMgr.UpdateEndRankInfo(string.Empty, 0, 2, i + 1);
				}
			}

			honorBattleMgr.Winner = msg.winnerCamp;// 1. 自由 2.贵族 3.平局
			// Init runs before the panel is shown, after Winner and all end-rank slots are set, so
			// the result panel reads the final state.
			Panel_HonorBattleRes panel = UI.GetPanel<Panel_HonorBattleRes>();
			panel.Init();
			panel.SetVisible(true, false);

			return true;
		}

		/// <summary>
		/// Shows one reward toast per item returned by GetItemInfo. Each item's colour tag comes
		/// from the Quality field of its Card or Pet data row. Ids outside both ranges get a fixed
		/// colour and a name from the Props table.
		/// </summary>
		private static void OnHonorRewards(List<int> ids, List<int> nums)
		{
			List<int> items;
			List<int> itemNums;
			int volume;

			float delay = 1f;
			string quality = string.Empty;
			int order = 0;

			GetItemInfo(ids, nums, out items, out itemNums, out volume);

			// A full package only adds a warning message; the toasts below are still shown.
			if (!PLAYER.CheckPackageVolume(volume))
			{
				delay = 1; // 1秒缓冲
				UI.FloatingBox(TEXT.MESSAGE("PackFullBuy"), 99, new Color(), 400, "UI", "Sound/system/button_click_2");
			}

			// order is both the index into itemNums, which must run parallel to items, and the
			// toast's position in the sequence. The first item is shown with order 0.
			foreach (int id in items)
			{
				int colorIndex = 0;
				string content;
				// Ids from 1000 through 40000000 are looked up in the "Card" table and named as
				// Equip. Ids above 40000000 are looked up in "Pet". All other ids, including those
				// below 1000, take the Props branch.
				if (id >= 1000 && id <= 40000000)
				{
					DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Card", id);
					colorIndex = data.GetInt("Quality");
					// Quality values 8 and 9 share one colour tag. Any value outside 1 to 9 falls
					// back to the same tag as quality 1.
					switch (colorIndex)
					{
						case 1:
							quality = "[e7d9c7]";
							break;
						case 2:
							quality = COLOR.NGreen;
							break;
						case 3:
							quality = "[409DD6]";
							break;
						case 4:
							quality = "[9583FC]";
							break;
						case 5:
                            quality = COLOR.Box_OrangeColor;
							break;
						case 6:
							quality = COLOR.NCostYellow;
							break;
						case 7:
							quality = "[EB6E9A]";
							break;
						case 8:
						case 9:
							quality = "[EB5757]";
							break;
						default:
							quality = "[e7d9c7]";
							break;
					}
					content = TEXT.LABEL("sortGain") + quality + itemNums[order] + COLOR.NEnd + TEXT.LABEL("Num1") + quality +
                              DataProperty.DataListManager.inst.QueryName(DataProperty.ItemType.Equip, id) + COLOR.NEnd;
				}
				else if (id > 40000000)
				{
					DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Pet", id);
					colorIndex = data.GetInt("Quality");
					switch (colorIndex)
					{
						case 1:
							quality = "[e7d9c7]";
							break;
						case 2:
							quality = COLOR.NGreen;
							break;
						case 3:
							quality = "[409DD6]";
							break;
						case 4:
							quality = "[9583FC]";
							break;
						case 5:
                            quality = COLOR.Box_OrangeColor;
							break;
						case 6:
							quality = COLOR.NCostYellow;
							break;
						case 7:
							quality = "[EB6E9A]";
							break;
						case 8:
						case 9:
							quality = "[EB5757]";
							break;
						default:
							quality = "[e7d9c7]";
							break;
					}
					content = TEXT.LABEL("sortGain") + quality + itemNums[order] + quality + TEXT.LABEL("Num1") + quality +
                              DataProperty.DataListManager.inst.QueryName(DataProperty.ItemType.Pet, id) + COLOR.NEnd;
				}
				else
				{
					content = TEXT.LABEL("sortGain") + COLOR.NCostYellow + itemNums[order] + COLOR.NEnd +
                              DataProperty.DataListManager.inst.QueryName(DataProperty.ItemType.Props, id);
				}
				UI.RewardToast(content, 200, order, SOUND_PATH.GetReward, delay, 400);
				order++;
			}
		}
		/// <summary>
		/// 荣誉战战场奖励
		/// </summary>
		private static bool HonorBattleReward(MemoryStream stream)
		{
			// Shows the claim result. Only on success are the reward ids and counts copied into
			// two parallel lists for OnHonorRewards. Other result codes show nothing.
			var msg = NET.m_protocol.OnMessageParse<PKS_ZC_CAMP_HONOR_BATTLE_REWARD>(stream);
			UI.ReleaseWait();
			if (msg.result == (int)PKS_ZC_CAMP_HONOR_BATTLE_REWARD.RESULT.SUCCESS)
			{
				UI.FloatingBox(TEXT.MESSAGE("HonorRewardSuc"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
				List<int> ids = new List<int>();
				List<int> nums = new List<int>();
				// Index i of ids and nums refers to the same reward item, which OnHonorRewards and
				// GetItemInfo rely on.
				for (int i = 0; i < msg.rewards.Count; i++)
				{
					PKS_ZC_CAMP_HONOR_BATTLE_REWARD.RewardItem item = msg.rewards[i];
					ids.Add(item.id);
					nums.Add(item.num);
				}
				OnHonorRewards(ids, nums);

			}
			else if (msg.result == (int)PKS_ZC_CAMP_HONOR_BATTLE_REWARD.RESULT.ALREADY_TAKEN)
			{
				UI.FloatingBox(TEXT.MESSAGE("HonorRewardAlready"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
			}
			else if (msg.result == (int)PKS_ZC_CAMP_HONOR_BATTLE_REWARD.RESULT.NO_RANK)
			{
				UI.FloatingBox(TEXT.MESSAGE("HonorRewardNorank"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
			}

			return true;
		}

		/// <summary>
		/// 荣誉战排行信息
		/// </summary>
		private static bool HonorBattleRank(MemoryStream stream)
		{
			var msg = NET.m_protocol.OnMessageParse<PKS_ZC_CAMP_HONOR_BATTLE_RANK>(stream);
			UI.ReleaseWait();
			var honorBattleMgr = Singleton<HonorBattleManager>.inst;
			var rankInfo = msg.myRank;

			honorBattleMgr.TotalRankCnt = msg.rankCount;

			if (msg.rankCount > 0)
			{
				// myRank can be absent even when the ranking has entries. In that case RankOwnInfo
				// keeps its earlier values.
				if (rankInfo != null)
				{
					honorBattleMgr.UpdateRankResInfo(rankInfo.name, rankInfo.score, rankInfo.killCnt, rankInfo.killedCnt, rankInfo.rank, rankInfo.job, honorBattleMgr.RankOwnInfo);
				}

				for (int i = 0; i < msg.rankList.Count; ++i)
				{
					var rankItem = msg.rankList[i];

					// RankList is keyed by player name. A known name is updated in place. A new
					// one is filled first and then added under info.Name, so the add must follow
					// UpdateRankResInfo. Names missing from this page are not removed.
					if (honorBattleMgr.RankList.ContainsKey(rankItem.name))
					{
						honorBattleMgr.UpdateRankResInfo(rankItem.name, rankItem.score, rankItem.killCnt, rankItem.killedCnt, rankItem.rank, rankItem.job, honorBattleMgr.RankList[rankItem.name]);
					}
					else
					{
						var info = new HonorBattleManager.RankResInfo();
						honorBattleMgr.UpdateRankResInfo(rankItem.name, rankItem.score, rankItem.killCnt, rankItem.killedCnt, rankItem.rank, rankItem.job, info);
						honorBattleMgr.RankList.Add(info.Name, info);
					}
				}
				honorBattleMgr.OnRecRank();
			}
			else
			{
				UI.FloatingBox(TEXT.MESSAGE("HonorRankIsEmpty"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
				UI.GetPanel<Panel_Ranks>().SetVisible(false, false);
			}

			return true;
		}
		#endregion
        #region hunter

        /// <summary>
        /// Each hunter handler below passes its parsed tavern message unchanged to the matching
        /// HunterManager method.
        /// </summary>
        private static bool OnHunterTradeCnt(MemoryStream stream)
        {
            var msg = NET.m_protocol.OnMessageParse<PKS_ZC_TAVERN_INFO>(stream);

            var hunterMgr = Singleton<HunterManager>.inst;
            hunterMgr.SetInfo(msg);

            return true;
        }

        private static bool OnHunterBuyCnt(MemoryStream stream)
        {
            var msg = NET.m_protocol.OnMessageParse<PKS_ZC_ADD_DEALNUM>(stream);

            var hunterMgr = Singleton<HunterManager>.inst;
            hunterMgr.OnBuyTradeCnt(msg);

            return true;
        }

        private static bool OnHunterBuyMonsterCard(MemoryStream stream)
        {
            var msg = NET.m_protocol.OnMessageParse<PKS_ZC_CARD_DEAL>(stream);

            var hunterMgr = Singleton<HunterManager>.inst;
            hunterMgr.OnBuyMonsterCard(msg);

            return true;
        }

        private static bool OnHunterInvite(MemoryStream stream)
        {
            var msg = NET.m_protocol.OnMessageParse<PKS_ZC_INVITE_HUNTER>(stream);

            var hunterMgr = Singleton<HunterManager>.inst;
            hunterMgr.OnInvitateHunter(msg);

            return true;
        }

        private static bool OnHunterBox(MemoryStream stream)
        {
            var msg = NET.m_protocol.OnMessageParse<PKS_ZC_TAVERN_BOX_INFO>(stream);
            var hunterMgr = Singleton<HunterManager>.inst;
            hunterMgr.OnBox(msg);
            return true;
        }

        private static bool OnHunterBoxCard(MemoryStream stream)
        {
            var msg = NET.m_protocol.OnMessageParse<PKS_ZC_GET_TAVERN_BOX>(stream);
            var hunterMgr = Singleton<HunterManager>.inst;
            hunterMgr.OnBuyBoxCard(msg);
            return true;
        }
        #endregion
        /// <summary>
        /// Looks up the sending actor by the message's instance id and passes it, with the message
        /// text and its string, int and float arguments, to INTERACTION.
        /// </summary>
        private static bool OnInteraction(MemoryStream stream)
        {
            var msg = NET.m_protocol.OnMessageParse<PKS_ZC_INTERACTION>(stream);
            var interactor = Singleton<CharacterManager>.inst.GetActor(msg.sender_instance_id);
            INTERACTION.OnInteraction(interactor, msg.message, msg.argString, msg.argInt, msg.argFloat);

            return true;
        }

        /// <summary>
        /// Same as OnInteraction, but the fields come from the nested interaction block and go to
        /// the broadcast handler.
        /// </summary>
        private static bool OnInteractionBroadCast(MemoryStream stream)
        {
            var msg = NET.m_protocol.OnMessageParse<PKS_ZC_INTERACTION_BROADCAST>(stream);
            var interactor = Singleton<CharacterManager>.inst.GetActor(msg.interaction.sender_instance_id);

            INTERACTION.OnInteractionBroadCast(interactor, msg.interaction.message, msg.interaction.argString, msg.interaction.argInt, msg.interaction.argFloat);

            return true;
        }


		/// <summary>
		/// Does nothing unless the quest data is tagged FASHION_RELEASE. Even then, it only acts
		/// when a quest with that ID is in PLAYER.fashionQuestList. It then removes the quest and
		/// refreshes the package panel and the simple player-info panel.
		/// </summary>
		static void ReleaseFashionQuest(DataProperty.Data data)
		{
			if (data.GetInt("Tag") != (int)QUEST.TAG.FASHION_RELEASE)
			{
				return;
			}
			bool ifExist = false;
			foreach (var item in PLAYER.fashionQuestList)
			{
				if (item.quest_id == data.ID)
				{
					ifExist = true;
					break;
				}
			}
			if (ifExist)
			{
				// The quest is removed before the panels refresh, so they rebuild without it.
				PLAYER.RemoveQuest(data.ID);
				Panel_Package panel = UI.GetPanel<Panel_Package>();
				if (panel.IsVisible())
				{
					// The panel is re-initialised on its current tab, so the player stays on the
					// tab they were viewing.
					panel.Init(panel.mNowTab);
				}
				// The character event check runs only if the simple player-info panel exists and
				// there is a current actor.
				if (UI.GetPanelExist<Panel_PlayerInfoSimple>() && PLAYER.CurrentActor != null)
				{
					UI.GetPanel<Panel_PlayerInfoSimple>().action.CheckCharEvent();
				}
			}
		}
	}
}
