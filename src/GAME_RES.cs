/*
 * Handles server-to-client messages for weddings and lovers, welfare rewards, offline experience,
 * renaming, the gift shop, sharing, red packets, and world entry and exit. Each handler parses its
 * payload from the stream with the shared m_protocol parser. It then pushes the fields into client
 * singletons such as WeddingManager, PLAYER, Shop and RedPackManager, shows feedback through UI,
 * and sets Changed on the matching RedEventManager entries. Work that must wait for the UI is
 * queued as UI.DelayReflushUIMsg entries on UI.DelayReflushQue. Every bool handler returns true
 * except OnEnterWorld on a freeze result.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using DataProperty;
using Share;

#pragma warning disable 0168

public static partial class NET
{
    internal static partial class GAME_RES
    {
        /// <summary>
        /// Reacts to the result of sending a wedding invitation. Result 1 shows a floating message
        /// and clears canInvite on the current wedding info. Results 80 and 79 each show their own
        /// message, and any other result shows nothing.
        /// </summary>
        private static bool OnSendWeddingInvitation(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_SEND_WEDDINGINVITATION>(stream);
            if (msg.result == 1)
            {
                UI.FloatingBox(TEXT.MESSAGE("InvitationSendSuccess"), 100, new Color());
                WeddingManager.inst.weddingInfo.canInvite = false;
            }
            else if (msg.result == 80)
            {
                UI.FloatingBox(TEXT.MESSAGE("TrumpetWeddingFinished"), 100, new Color());
            }
            else if (msg.result == 79)
            {
                UI.FloatingBox(TEXT.MESSAGE("TrumpetNoWedding"), 100, new Color());
            }
            return true;
        }

        /// <summary>
        /// Passes the lover's uid, name, job, online flag and level straight to
        /// WeddingManager.SetLoverInfo.
        /// </summary>
        private static bool OnGetLoverInfo(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_CHAR_INFO>(stream);
            WeddingManager.inst.SetLoverInfo(msg.loverUid, msg.charName, msg.jobId, msg.isOnline, msg.charLevel);
            return true;
        }

        /// <summary>
        /// Rebuilds the lover ranking from the message and then always opens the ranking view, even
        /// when the message carries no entries.
        /// </summary>
        private static bool OnGetLoverRanking(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_SHOW_RANK>(stream);
            var manager = WeddingManager.inst;
            // The player's own entry and the list are both reset first, so an entry absent from
            // this message doesn't keep an earlier value. With no myRankInfo, myRankingInfo stays
            // null.
            manager.myRankingInfo = null;
            manager.rankings.Clear();

            var myRankInfo = msg.myRankInfo;
            List<Message.Server.Game.Protocol.ZC.PKS_LoverCharacterRankInfo> rankInfos = msg.rank_info_list;
            if (myRankInfo != null)
            {
                manager.myRankingInfo = new WeddingManager.RankingInfo(myRankInfo.name1, myRankInfo.name2, myRankInfo.job1, myRankInfo.job2, myRankInfo.rankNum, myRankInfo.happinessValue);
            }

            // A fresh list replaces the cleared one only when the message carries entries. A null
            // or empty rank_info_list leaves rankings empty.
            if (rankInfos != null && rankInfos.Count > 0)
            {
                List<WeddingManager.RankingInfo> rankings = new List<WeddingManager.RankingInfo>();
                foreach (Message.Server.Game.Protocol.ZC.PKS_LoverCharacterRankInfo rankInfo in rankInfos)
                {
                    // Entries keep the order they arrive in, and rankNum is copied from the
                    // message rather than taken from the list position.
                    rankings.Add(new WeddingManager.RankingInfo(rankInfo.name1, rankInfo.name2, rankInfo.job1, rankInfo.job2, rankInfo.rankNum, rankInfo.happinessValue));
                }
                manager.rankings = rankings;
            }

            manager.OpenLoverRanking();
            return true;
        }

        /// <summary>
        /// Forwards both partners' names and sexes to WeddingManager.SetCurrentWeddingStatus.
        /// </summary>
        private static bool OnGetCurrentWeddingIdentity(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_GET_CURRENT_IDENTITY>(stream);
            WeddingManager.inst.SetCurrentWeddingStatus(msg.Name1, msg.Name2, msg.Sex1, msg.Sex2);
            return true;
        }

        /// <summary>
        /// Handles a selection event that reaches every participant. The shared selection state and
        /// the total diamond are always applied, while myNums and the reward toast apply only when
        /// Uid equals the current character.
        /// </summary>
        private static bool OnWeddingItemSelect(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_SELECT>(stream);
            WeddingManager.inst.OnGetWeddingItemSelect(msg.Identity, msg.Name, msg.SelectIndex, msg.State, msg.Args, msg.Camp);
            WeddingManager.inst.SetRewardDiamond(msg.TotalDiamond);

            if (PLAYER.current_character_uid == msg.Uid)
            {
                WeddingManager.inst.myNums = msg.Nums;
                UI.GetPanel<Panel_WeddingReward>().UpdateMyNums();
                // A toast is built only for a positive RewardNum, and RewardId decides which data
                // table supplies the quality and name.
                if (msg.RewardNum > 0)
                {
                    int quality = 1;
                    string str;
                    string qualityColor;
                    // Ids from 1000 through 40000000 inclusive use the Card table, and ids above
                    // 40000000 use the Pet table. Ids below 1000 fall to the item branch, so
                    // 40000001 takes the Pet branch and 999 the item branch.
                    if (msg.RewardId >= 1000 && msg.RewardId <= 40000000)
                    {
                        Data data = DataListManager.inst.GetData("Card", msg.RewardId);
                        quality = data.GetInt("Quality");
                        // Maps the Quality column to a color tag placed before the count and the
                        // name. Qualities 8 and 9 share one tag, and quality 1 shares its tag with
                        // any value outside 1 to 9.
                        switch(quality) {
                            case 1:
                                qualityColor = "[e7d9c7]";
                                break;
                            case 2:
                                qualityColor = COLOR.NGreen;
                                break;
                            case 3:
                                qualityColor = "[409DD6]";
                                break;
                            case 4:
                                qualityColor = "[9583FC]";
                                break;
                            case 5:
                                qualityColor = COLOR.Box_OrangeColor;
                                break;
                            case 6:
                                qualityColor = COLOR.NCostYellow;
                                break;
                            case 7:
                                qualityColor = "[EB6E9A]";
                                break;
                            case 8:
                            case 9:
                                qualityColor = "[EB5757]";
                                break;
                            default:
                                qualityColor = "[e7d9c7]";
                                break;
                        }
                        // The string is assembled as: gain label, colored count closed by
                        // COLOR.NEnd, the Num1 label, then the colored card name closed by
                        // COLOR.NEnd.
                        str = TEXT.LABEL("sortGain") + qualityColor + msg.RewardNum + COLOR.NEnd + TEXT.LABEL("Num1") + qualityColor + DataListManager.inst.QueryName(ItemType.Card, msg.RewardId) + COLOR.NEnd;
                    }
                    else if (msg.RewardId > 40000000)
                    {
                        Data data = DataListManager.inst.GetData("Pet", msg.RewardId);
                        quality = data.GetInt("Quality");
                        // Uses the same quality-to-color mapping as the card branch above.
                        switch(quality) {
                            case 1:
                                qualityColor = "[e7d9c7]";
                                break;
                            case 2:
                                qualityColor = COLOR.NGreen;
                                break;
                            case 3:
                                qualityColor = "[409DD6]";
                                break;
                            case 4:
                                qualityColor = "[9583FC]";
                                break;
                            case 5:
                                qualityColor = COLOR.Box_OrangeColor;
                                break;
                            case 6:
                                qualityColor = COLOR.NCostYellow;
                                break;
                            case 7:
                                qualityColor = "[EB6E9A]";
                                break;
                            case 8:
                            case 9:
                                qualityColor = "[EB5757]";
                                break;
                            default:
                                qualityColor = "[e7d9c7]";
                                break;
                        }

                        str = TEXT.LABEL("sortGain") + qualityColor + msg.RewardNum + qualityColor + TEXT.LABEL("Num1") + qualityColor + DataListManager.inst.QueryName(ItemType.Mount, msg.RewardId) + COLOR.NEnd;
                    }
                    else
                    {
                        // Rewards below id 1000 skip the table lookup and always color the count
                        // with COLOR.NCostYellow. The item name follows without a color tag.
                        str = TEXT.LABEL("sortGain") + COLOR.NCostYellow + msg.RewardNum + COLOR.NEnd + DataListManager.inst.QueryName(ItemType.Item, msg.RewardId);
                    }

                    // Shows the assembled text together with the reward sound once for each
                    // qualifying message.
                    UI.RewardToast(str, 200, 1, SOUND_PATH.GetReward, 1f, 400);
                }
            }
            return true;
        }

        /// <summary>
        /// Forwards the drawn numbers and this player's counts to
        /// WeddingManager.OnGetWeddingResult.
        /// </summary>
        private static bool OnWeddingResult(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_REWARD_NUMBER>(stream);
            WeddingManager.inst.OnGetWeddingResult(msg.Numbers, msg.MyCounts);
            return true;
        }

        /// <summary>
        /// Passes both partners' uids and names to WeddingManager.ShowWeddingStartNotify.
        /// </summary>
        private static bool OnWeddingNotifyParties(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_NOTIFY_PARTIES>(stream);
            WeddingManager.inst.ShowWeddingStartNotify(msg.Uid1, msg.Name1, msg.Uid2, msg.Name2);
            return true;
        }

        /// <summary>
        /// Hands the sender's name, bullet-screen text and camp to
        /// WeddingManager.AddToBarrageQueue.
        /// </summary>
        private static bool OnGetBarrage(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_SEND_BULLET_SCREEN>(stream);
            WeddingManager.inst.AddToBarrageQueue(msg.Name, msg.BulletScreen, msg.Camp, -1);
            return true;
        }

        /// <summary>
        /// Forwards the sender's name, selection index and camp to WeddingManager.OnGetFirework.
        /// </summary>
        private static bool OnGetFirework(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_SEND_FIREWORKS>(stream);
            WeddingManager.inst.OnGetFirework(msg.Name, msg.SelectIndex, msg.Camp);
            return true;
        }

        /// <summary>
        /// Maps each listed FAILCODE to its own floating message. A code not listed here shows
        /// nothing.
        /// </summary>
        private static bool OnGetFailMessage(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_FAIL>(stream);
            if (msg.FailCode == Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_FAIL.FAILCODE.OTHER)
            {
                UI.FloatingBox(TEXT.MESSAGE("WeddingOtherError"), 100, new Color());
            }
            else if (msg.FailCode == Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_FAIL.FAILCODE.MATERIALNOTENOUGH)
            {
                UI.FloatingBox(TEXT.MESSAGE("WeddingMaterialNotEnough"), 100, new Color());
            }
            else if (msg.FailCode == Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_FAIL.FAILCODE.NOTATEAM)
            {
                UI.FloatingBox(TEXT.MESSAGE("WeddingRequestTeamError"), 100, new Color());
            }
            else if (msg.FailCode == Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_FAIL.FAILCODE.ONEMARRIED)
            {
                UI.FloatingBox(TEXT.MESSAGE("WeddingOneMarried"), 100, new Color());
            }
            else if (msg.FailCode == Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_FAIL.FAILCODE.TIMEOUT)
            {
                UI.FloatingBox(TEXT.MESSAGE("WeddingTimeOut"), 100, new Color());
            }
            else if (msg.FailCode == Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_FAIL.FAILCODE.WRONGMENBERCOUT)
            {
                UI.FloatingBox(TEXT.MESSAGE("WeddingMoreThanTwo"), 100, new Color());
            }
            else if (msg.FailCode == Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_FAIL.FAILCODE.NOMARRIEDINFO)
            {
                UI.FloatingBox(TEXT.MESSAGE("NoMarriedInfo"), 100, new Color());
            }
            else if (msg.FailCode == Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_FAIL.FAILCODE.LOVERMATERIALNOTENOUGH)
            {
                UI.FloatingBox(TEXT.MESSAGE("LoverMaterialNotEnough"), 100, new Color());
            }
            else if (msg.FailCode == Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_FAIL.FAILCODE.NOTMEETLOVERCONDITION)
            {
                UI.FloatingBox(TEXT.MESSAGE("WeddingPartnerLimitError"), 100, new Color());
            }
            return true;
        }

        //----------------------------------------------福利------------------------------
        private static bool OnWelfare(MemoryStream stream)
        {
            // Applies the full welfare snapshot. The whole message goes to PLAYER first, then its
            // Christmas, signing, level and online parts. Both welfare panels are invalidated only
            // after every part has been applied.
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_WELFARE>(stream);
            PLAYER.OnWelfare(msg);
            PLAYER.OnWelfareChristmas(msg);
            PLAYER.OnWelfareSign(msg.Signing);
            PLAYER.OnWelfareLevel(msg.Level);
            PLAYER.OnWelfareOnline(msg.Online);

            PLAYER.InvalidateWelfarePanel();
            PLAYER.InvalidateChristmasWelfarePanel();
            // The HUD's Christmas button was checked before the days were known.
            if (UI.IsPanelVisible<Panel_PlayerInfoSimple>())
                UI.GetPanel<Panel_PlayerInfoSimple>().function.CheckChristmasActivity();

            // This snapshot touches all seven welfare and Christmas event types, so each one is
            // flagged. The single-topic handlers below each flag just their own type.
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Welfare7Day].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.WelfareSign].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.WelfareLevel].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.WelfareOnLine].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Christmas7Day].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.ChristmasExchange].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.ChristmasMount].Changed = true;

            // The goddess pool and the red-packet wall arrive in the same message and are
            // initialised from it last.
            GoddessPool.Init(msg.GoddessPool);
            RedPackManager.OnRedPackWallInfo(msg.RedPacketWall);
            return true;
        }

        /// <summary>
        /// This and the following handlers each apply one welfare topic to PLAYER and flag only
        /// that topic's RedEventManager entry. Of them, only this one and OnChristmas also
        /// invalidate a panel.
        /// </summary>
        private static bool OnWelfare7Days(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_FIRST_SEVEN_DAILY>(stream);
            PLAYER.OnWelfare7Days(msg);
            PLAYER.InvalidateWelfarePanel();
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Welfare7Day].Changed = true;
            return true;
        }

        private static bool OnSign(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_SIGNING_DAILY> (stream);
            PLAYER.OnWelfareSign(msg);
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.WelfareSign].Changed = true;
            return true;
        }

        private static bool OnWelfareLevel(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_LEVEL_REWARD> (stream);
            PLAYER.OnWelfareLevel(msg);
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.WelfareLevel].Changed = true;
            return true;
        }

        private static bool OnWelfareOnline(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_ONLINE_REWARD> (stream);
            PLAYER.OnWelfareOnline(msg);
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.WelfareOnLine].Changed = true;
            return true;
        }

        private static bool OnChristmas(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_CHRISTMAS_SEVEN_DAILY> (stream);
            PLAYER.OnWelfareChristmas(msg);
            PLAYER.InvalidateChristmasWelfarePanel();
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Christmas7Day].Changed = true;
            return true;
        }

        /// <summary>
        /// The offline reward is not shown here. Its three values are packed into Param as
        /// rewardCount:totalOfflineMinuntes:offlineMinutes and queued as an OFFLINE_EXP delayed
        /// refresh. For example, 120, 600 and 90 become "120:600:90", with the fields kept in that
        /// order.
        /// </summary>
        private static bool OnOfflineExp(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_OFFLINE_REWARD_INFO>(stream);
            UI.DelayReflushUIMsg delay1 = new UI.DelayReflushUIMsg(UI.DelayType.OFFLINE_EXP);
            delay1.Param = msg.rewardCount + ":" + msg.totalOfflineMinuntes + ":" + msg.offlineMinutes;
            UI.DelayReflushQue.Enqueue(delay1);
            return true;
        }

        /// <summary>
        /// The wait indicator is released and the offline panel hidden before the result is
        /// checked, so both happen for every result. Result 1 shows the completion box, results 63
        /// and 25 each show a message, and others show nothing.
        /// </summary>
        private static bool OnGetOfflineExp(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_GET_OFFLINE_REWARD>(stream);
            UI.ReleaseWait();
            UI.GetPanel<Panel_OfflineExp>().SetVisible(false, false);
            if (msg.result == 1)
            {
                UI.TradeCompleteBox(TRADE_TYPE.BoxGetSuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.GetReward);
            }
            else if (msg.result == 63)
            {
                UI.FloatingBox(TEXT.MESSAGE("OfflineFailed"), 100, new Color());
            }
            else if (msg.result == 25)
            {
                UI.FloatingBox(TEXT.LABEL("DiamondNotEnough"), 100, new Color());
            }
            return true;
        }

        /// <summary>
        /// Wait release and panel hiding run for every result, before the result is examined.
        /// </summary>
        private static bool OnChangeName(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_CHANGE_NAME>(stream);
            UI.ReleaseWait();
            UI.GetPanel<Panel_ChangeName>().SetVisible(false, false);
            // On success the new name is written to the actor info and pushed to the role panel,
            // the actor gauge and the HUD. The diamond cost is subtracted locally from the ruby
            // currency, and the resources panel is then invalidated.
            if (msg.result == 1)
            {
                UI.FloatingBox(TEXT.MESSAGE("ChangeOK"), 100, new Color());
                SOUND.PlaySound("Sound/system/quest_sucess");
                PLAYER.CurrentActorInfo.name = msg.name;

                UI.GetPanel<Panel_RoleInfo>().SetName();
                PLAYER.CurrentActor.UpdateGuage();

                PLAYER.Currrencise[CurrenciesType.ruby] -= msg.costDiamond;
                UI.GetPanel<Panel_Resources>().Invalidate();
                Panel_PlayerInfoSimple panel = UI.GetPanel<Panel_PlayerInfoSimple>();
                panel.UpdateName(msg.name);
            }
            else if (msg.result == -1)
            {
                UI.FloatingBox(TEXT.LABEL("DiamondNotEnough"), 100, new Color());
            }
            else if (msg.result == -2)
            {
                UI.FloatingBox(TEXT.MESSAGE("BARRACK_CREATE_FAILED_EXISTNAME"), 100, new Color());
            }
            else if (msg.result == 52)
            {
                UI.FloatingBox(TEXT.MESSAGE("FamilyNameError"), 100, new Color());
            }
            else if (msg.result == 62)
            {
                UI.FloatingBox(TEXT.MESSAGE("FamilyNameLenError"), 100, new Color());
            }
            else
            {
                // Any result not matched above goes through the ErrorCode message formatted with
                // the raw value. For example, result 7 fills the format's first placeholder with
                // 7.
                UI.FloatingBox(string.Format(TEXT.MESSAGE("ErrorCode"), msg.result), 100, new Color());
            }

            return true;
        }

        //--------------------------------------礼包------------------------------------------
        private static bool OnAddGiftShop(MemoryStream stream)
        {
            // Registers the time-limited gift by id and end time, then flags the Shop event.
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_ADD_GIFT_SHOP>(stream);
            Shop.OpenTimeLimitGift(msg.Id, msg.EndTime);
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Shop].Changed = true;
            return true;
        }
        private static bool OnBuyGiftShop(MemoryStream stream)
        {
            // Shop.OnBuyGiftShop receives the whole purchase response.
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_BUY_GIFT_SHOP>(stream);
            Shop.OnBuyGiftShop(msg);
            return true;
        }

        //-----------------------------------------------分享-------------------------------------
        private static bool OnFBShareResult(MemoryStream stream)
        {
            // Only result 1 has an effect. It records the server-synced time as a string in
            // LastFBTime and flags the share event. When the share panel is visible, it also
            // updates the panel's status and event flags. Other results are silent.
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_FACEBOOK_SHARE_REWARD>(stream);
            if (msg.result == 1)
            {
                UI.FloatingBox(TEXT.MESSAGE("FBShareRewardSuccess"), 100, new Color());
                Singleton<SDKUtil>.inst.LastFBTime = Singleton<RefreshTimer>.inst.GetSyncTime().ToString();
                Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.FaceBookShare].Changed = true;
                if (UI.IsPanelVisible<Panel_FBShare>())
                {
                    Panel_FBShare panel = UI.GetPanel<Panel_FBShare>();
                    panel.SetStatus(true);
                    panel.SetEvent(false);
                }
            }
            return true;
        }

        private static bool OnRedPackOpen(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_GET_REDPACKET_WALL>(stream);
            // The response is delivered to the pack held in RedPackManager.curPack, so one must be
            // set when this message arrives.
            RedPackManager.curPack.OnRedPackOpen(msg);
            return true;
        }

        private static bool OnRedPackReset(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_RESET_REDPACKET_WALL>(stream);
            // RedPackManager.OnReset receives the whole reset message.
            RedPackManager.OnReset(msg);
            return true;
        }

        #region Login_Barrack回报
        /// <summary>
        /// On success the world state is rebuilt in this order: cards, skills, chatter list,
        /// callbacks, world-map pass count, challenge flag, mail rewards, friend hearts, a queued
        /// SDK-name notice, time-limited gifts, PVE data and mount strengthening.
        /// </summary>
        private static bool OnEnterWorld(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_ENTER_WORLD>(stream);
            if (msg.result == Message.Server.Game.Protocol.ZC.PKS_ZC_ENTER_WORLD.RESULT.SUCCESS)
            {
                BindCardList(msg.items_list);
                BindSkill(msg.Skill);
                PLAYER.InitChatterList();
                PLAYER.ResetCallBack();
                PLAYER.PassWorldMapNum = 0;

                // isRankGoDown is only set to true here. A value other than 1 leaves the previous
                // value in place.
                if (msg.challangeHasNew == 1)
                {
                    PLAYER.isRankGoDown = true;
                }
                EmailManager.BindRewards(msg.EmailItems);
                Friends.GetHeartList(null);

                UI.DelayReflushUIMsg delay1 = new UI.DelayReflushUIMsg(UI.DelayType.NOTIFY_SDK_NAME);
                UI.DelayReflushQue.Enqueue(delay1);
                Shop.InitTimeLimitGift(msg.GiftShopNewItems);

                // PVE data is initialised only when the dictionary is empty, so entering the world
                // again keeps data already loaded.
                if (PLAYER.PVEDataDic.Count <= 0)
                {
                    PLAYER.InitPVEData();
                }
                PLAYER.InitMount(msg.MountStrengthen);
            }
            else if (msg.result == Message.Server.Game.Protocol.ZC.PKS_ZC_ENTER_WORLD.RESULT.FAIL_NO_ZONE)
            {
                // The zone-full and missing-character results release the wait indicator and show
                // a message box. They then still fall through to the flags below and return true.
                UI.ReleaseWait();
                UI.MessageBox("人数满了");
            }
            else if (msg.result == Message.Server.Game.Protocol.ZC.PKS_ZC_ENTER_WORLD.RESULT.FAIL_NO_CHARACTER)
            {
                UI.ReleaseWait();
                UI.MessageBox("NOTFOUND_CHARACTER");
            }
            else if (msg.result == Message.Server.Game.Protocol.ZC.PKS_ZC_ENTER_WORLD.RESULT.FREEZE)
            {
                // A freeze result shows its box without releasing the wait indicator. It returns
                // false before EnterFromWorld and isAutoPathfinding are set.
                UI.MessageBox("CharFreeze");
                return false;
            }
            // Reached on success, on the two failures above, and on any unmatched result value
            // alike.
            PLAYER.EnterFromWorld = true;

            PLAYER.isAutoPathfinding = 0;

            return true;
        }

        

        /// <summary>
        /// Replaces the whole card list. A card whose Card data is missing, or whose IsVisible
        /// column is not 1, goes to the invisible list instead of the visible one.
        /// </summary>
        private static void BindCardList(List<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM> list)
        {
            PLAYER.ClearCardList();
            foreach (Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM item in list)
            {
                Data data = DataListManager.inst.GetData("Card", item.type_id);
                if (data != null && data.GetInt("IsVisible") == 1)
                {
                    PLAYER.AddCard(item);
                }
                else
                {
                    PLAYER.AddInVisibleCard(item);
                }
            }
            // Equipment binding, the hasNewItem reset and the online quick-equip check run once,
            // after every card has been added.
            PLAYER.BindEquipList();
            PLAYER.hasNewItem = false;
            PLAYER.CheckFastList(PLAYER.QuickEquipMode.OnLine);
        }


        /// <summary>
        /// Clears the quest list, refills it in message order, and then sets is_invalidate_quest.
        /// </summary>
        private static void BindQuestList(List<Message.Server.Game.Protocol.ZC.PKS_ZC_QUEST> list)
        {
            PLAYER.ClearQuestList();
            foreach (Message.Server.Game.Protocol.ZC.PKS_ZC_QUEST msg in list)
            {
                PLAYER.AddQuest(msg);
            }
            PLAYER.is_invalidate_quest = true;
        }
        #endregion

        /// <summary>
        /// Shows a message box whose confirm action reconnects to the barrack and, once connected,
        /// switches to the Login scene. If the arena panel exists and is visible, it is given the
        /// box's clone object name through MatchMsgBoxTransform.
        /// </summary>
        private static bool OnAnotherSiteLogin(MemoryStream stream)
        {
            Message.Server.Game.Protocol.ZC.PKS_ZC_AnotherSiteLogin msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_AnotherSiteLogin>(stream);
            UI.MessageBox("AnotherSiteLogin", () => {
                m_protocol.ConnectToBarrack(() => { Singleton<GameManager>.inst.ChangeScene("Login"); });
            } );
            Panel_Arena PKMainUI = UI.GetPanelExist<Panel_Arena>();
            if(PKMainUI && PKMainUI.IsVisible()) {
                PKMainUI.MatchMsgBoxTransform( "Panel_MessageBox(Clone)" );
            }
            return true;
        }

        /// <summary>
        /// Clears the pet list, refills it in message order, and sorts it once after all additions.
        /// </summary>
        private static void BindPetList(List<Message.Server.Game.Protocol.ZC.PKS_ZC_MOUNT_PET> list)
        {
            PLAYER.ClearPetList();
            foreach (Message.Server.Game.Protocol.ZC.PKS_ZC_MOUNT_PET msg in list)
            {
                PLAYER.AddPet(msg);
            }
            PLAYER.SortPetInfoList();
        }

        /// <summary>
        /// Builds the basic skill list position by position. An empty skill id becomes a null entry
        /// instead of being dropped, so index i still matches its slot and is passed into each
        /// SkillInfo. For example, ids [A, empty, B] give [A at 0, null, B at 2].
        /// </summary>
        private static void BindSkill(List<Message.Server.Game.Protocol.ZC.PKS_ZC_SKILL_EW> list)
        {
            List<Share.SkillInfo> skillList = new List<SkillInfo>();

            for (int i = 0; i < list.Count; i++)
            {
                if (!PLAYER.IsEmptySkillID(list[i].Id))
                {
                    SkillInfo info = new SkillInfo(list[i].Id, list[i].Level, 0, i);
                    skillList.Add(info);
                }
                else
                {
                    skillList.Add(null);
                }
            }
            PLAYER.UpdateBasicSkillList(skillList);
            // The skill-level event is flagged and the UPDATE_SKILLLOCK refresh is queued only
            // after the new list has been handed to PLAYER.
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.SkillLevel].Changed = true;

            UI.DelayReflushUIMsg delay1 = new UI.DelayReflushUIMsg(UI.DelayType.UPDATE_SKILLLOCK);
            UI.DelayReflushQue.Enqueue(delay1);
        }

        /// <summary>
        /// The second quest id and the saved info are cleared before reconnecting. The login
        /// request runs only inside the connect callback, using the token carried by this message.
        /// </summary>
        private static bool OnBackToBarrack(MemoryStream stream)
        {
            Message.Server.Game.Protocol.ZC.PKS_ZC_BACK_TO_BARRACK msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_BACK_TO_BARRACK>(stream);
            PLAYER.secondQuestId = 0;
            Singleton<GameManager>.inst.ClearSaveInfo();

            m_protocol.ConnectToBarrack(() => {
                BARRACK_REQ.Request_Login(PLAYER.account_id, msg.token, 1, string.Empty);
            });
            return true;
        }

        private static bool OnLeaveWorld(MemoryStream stream)
        {
            Message.Server.Game.Protocol.ZC.PKS_ZC_LEAVE_WORLD msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_LEAVE_WORLD>(stream);
            // Cleanup happens only on SUCCESS, and any other result leaves the state unchanged.
            if (msg.result == Message.Server.Game.Protocol.ZC.PKS_ZC_LEAVE_WORLD.RESULT.SUCCESS)
            {
                PLAYER.secondQuestId = 0;
                Singleton<GameManager>.inst.ClearSaveInfo();
            }
            return true;
        }

        /// <summary>
        /// Edits the parsed message in place. In zone 2, when both coordinates lie within 0.01 of
        /// the fixed point, the angle is set to 80. So a position of (0.495, 3.170) qualifies,
        /// while (0.52, 3.169) does not.
        /// </summary>
        private static void CheckFirEnter(Message.Server.Game.Protocol.ZC.PKS_ZC_ENTER_ZONE msg)
        {
            const float posX = 0.492f, posY = 3.169f;
            float deltaX = Math.Abs(posX - msg.myself.info.posX);
            float deltaY = Math.Abs(posY - msg.myself.info.posY);

            if (msg.zoneID == 2 && deltaX < 0.01f && deltaY < 0.01f)
            {
                msg.myself.info.angle = 80;
            }
        }
    }
}
