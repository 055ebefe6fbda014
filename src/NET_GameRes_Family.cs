// The NET.GAME_RES reply handlers of the family, camp, camp battle and wedding jobs.
using System;
using System.Collections.Generic;
using System.IO;
using Message.Server.Game.Protocol.ZC;
using UnityEngine;

public static partial class NET
{
    internal static partial class GAME_RES
    {
        #region Camp
        private static bool OnCampJoin(MemoryStream stream)
        {
            CampManager.OnCampJoin(m_protocol.OnMessageParse<PKS_ZC_JOININ_CAMP>(stream));
            return true;
        }

        private static bool OnCampChange(MemoryStream stream)
        {
            CampManager.OnCampChange(m_protocol.OnMessageParse<PKS_ZC_REPLACE_CAMP>(stream));
            return true;
        }

        private static bool OnCampTotemCharge(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_TOTEM_CHARGED>(stream);
            // The payload is always parsed so the stream is consumed, but it is dropped when no
            // totem is current.
            if (CampManager.curTotem == null)
                return true;
            CampManager.OnCampTotemCharge(msg);
            return true;
        }

        /// <summary>Another player's gem (camp build) changed: shown on that player's gauge bar.</summary>
        private static bool OnReceiveGemId(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_ACQUISITION_BRICK_ID>(stream);
            var actor = CharacterManager.inst.GetActor(msg.InstanceId);
            // If the actor is not found or has no gauge bar, nothing is shown.
            if (actor != null && actor.m_gaugeBar != null)
            {
                // A BrickId above 0 is shown by its decimal text, so 17 shows "17". A value of 0
                // or below hides the gem instead.
                if (msg.BrickId > 0)
                    actor.m_gaugeBar.ShowGem(msg.BrickId.ToString());
                else
                    actor.m_gaugeBar.HideGem();
            }
            return true;
        }

        private static bool OnOpenElection(MemoryStream stream)
        {
            CampManager.OnOpenElection(m_protocol.OnMessageParse<PKS_ZC_OPEN_ELECTION>(stream));
            return true;
        }

        private static bool OnCampVote(MemoryStream stream)
        {
            CampManager.OnCampVote(m_protocol.OnMessageParse<PKS_ZC_CAMP_VOTE>(stream));
            return true;
        }

        private static bool OnCampRunFor(MemoryStream stream)
        {
            CampManager.OnCampRunFor(m_protocol.OnMessageParse<PKS_ZC_CAMP_RUNFOR>(stream));
            return true;
        }

        private static bool OnCampWorship(MemoryStream stream)
        {
            CampManager.OnWorship(m_protocol.OnMessageParse<PKS_ZC_CAMP_WORSHIP>(stream));
            return true;
        }

        private static bool OnCampCelebrity(MemoryStream stream)
        {
            CampManager.OnCelebrity(m_protocol.OnMessageParse<PKS_ZC_CAMP_CELEBRITY>(stream));
            return true;
        }

        private static bool OnCampLeaderBoard(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_CAMP_LEADERBOARD>(stream);
            // A missing Ranking is replaced with an empty one, so OnLeaderBoard always receives a
            // non-null Ranking.
            if (msg.Ranking == null)
                msg.Ranking = new PKS_ZC_CAMP_RANKING();
            CampManager.OnLeaderBoard(msg);
            return true;
        }

        private static bool OnCampOpenWorship(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_OPEN_CAMP_WORSHIP>(stream);
            // When Info is null, the NotWorShip text is shown and OnOpenWorship is not called.
            if (msg.Info == null)
            {
                UI.FloatingBox(TEXT.MESSAGE("NotWorShip"), 100);
                return true;
            }
            CampManager.OnOpenWorship(msg);
            return true;
        }

        private static bool OnCampOpenCelebrity(MemoryStream stream)
        {
            CampManager.OnOpenCelebrity(m_protocol.OnMessageParse<PKS_ZC_OPEN_CAMP_CELEBRITY>(stream));
            return true;
        }

        private static bool OnCampChangeTitle(MemoryStream stream)
        {
            CampManager.OnChangeTitle(m_protocol.OnMessageParse<PKS_ZC_CHANGE_TITLE>(stream));
            return true;
        }
        #endregion

        #region Family list, join, create, quit
        /// <summary>
        /// Converts each entry with GetSimpleInfo and keeps the server's order. An empty list gives
        /// an empty result.
        /// </summary>
        private static List<FamilyInfo> GetSimpleInfoList(List<PKS_ZC_FAMILY_SIMPLE_INFO> list)
        {
            var ret = new List<FamilyInfo>();
            foreach (var tmp in list)
                ret.Add(GetSimpleInfo(tmp));
            return ret;
        }

        private static bool OnFamilyInfo(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_FAMILY_LIST>(stream);
            FamilyManager.Inst.OnRecList(GetSimpleInfoList(msg.list));
            return true;
        }

        private static bool OnFamilyDetailInfo(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_FAMILY_DETAIL_INFO>(stream);
            // Detail replies without info are ignored.
            if (msg.info == null)
                return true;
            FamilyManager.Inst.OnRecDetail(msg);
            return true;
        }

        private static bool OnFamilySearchResult(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_SEARCH_FAMILY>(stream);
            // An empty search shows FamilySearchNone and returns without calling OnRecList.
            if (msg.list.Count == 0)
            {
                UI.FloatingBox(TEXT.MESSAGE("FamilySearchNone"), 100);
                return true;
            }
            FamilyManager.Inst.OnRecList(GetSimpleInfoList(msg.list));
            return true;
        }

        private static bool OnFamilyJoinResult(MemoryStream stream)
        {
            FamilyManager.Inst.OnRecJoin(m_protocol.OnMessageParse<PKS_ZC_JOIN_FAMILY>(stream));
            return true;
        }

        private static bool OnFamilyCreateResult(MemoryStream stream)
        {
            FamilyManager.Inst.OnRecCreate(m_protocol.OnMessageParse<PKS_ZC_CREATE_FAMILY>(stream));
            return true;
        }

        private static bool OnFamilyApplyList(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_FAMILY_APPLY_LIST>(stream);
            var list = new List<ApplyInfo>();
            // Each applicant row is copied field by field into a new ApplyInfo.
            foreach (var tmp in msg.list)
            {
                var info = new ApplyInfo();
                info.Uid = tmp.uid;
                info.Name = tmp.name;
                info.Level = tmp.level;
                info.Job = tmp.job;
                info.Power = tmp.power;
                // The return value of TryParse is ignored. On a time string that fails to parse,
                // info.Time is left at DateTime.MinValue. The parse follows the current culture's
                // date format.
                DateTime.TryParse(tmp.time, out info.Time);
                list.Add(info);
            }
            FamilyManager.Inst.OnRecApplyList(list);
            return true;
        }

        private static bool OnFamilyQuit(MemoryStream stream)
        {
            FamilyManager.Inst.OnRecQuit(m_protocol.OnMessageParse<PKS_ZC_QUIT_FAMILY>(stream));
            return true;
        }

        private static bool OnEnterFamilyBar(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_ENTER_FAMILY_BAR>(stream);
            if (msg.result != 1)
                UI.FloatingBox(TEXT.MESSAGE("FamilyBarEnterFailed"), 100);
            return true;
        }

        private static bool OnFamilyBarItem(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_FAMILY_BAR_ITEM>(stream);
            // Each message appends one reward, so FamilyPartyRewards grows with every item
            // received.
            PLAYER.FamilyPartyRewards.Add(PLAYER.ParseReward(msg.itemId.ToString(), msg.count));
            // The toast reads the sortGain label, the count wrapped in the yellow colour tags,
            // then the item name. For example, a count of 3 shows the label, a yellow 3, and the
            // name.
            string content = TEXT.LABEL("sortGain") + COLOR.NCostYellow + msg.count + COLOR.NEnd +
                             DataProperty.DataListManager.inst.QueryName(DataProperty.ItemType.Props, msg.itemId);
            UI.RewardToast(content, 200, 0, SOUND_PATH.GetReward, 1f, 400);
            return true;
        }
        #endregion

        #region Camp battle
        private static bool OnCampBattleAreaProcess(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_CAMPBATTLE_AREA_PROCESS>(stream);
            var panel = UI.GetPanel<Panel_FlagGrab>();
            // Either finished or interrupted collecting hides the panel. Only a finished one
            // changes the area owner.
            if (msg.done || msg.interrupt)
            {
                panel.SetVisible(false, false);
                if (msg.done)
                    Singleton<CampBattleManager>.inst.SetAreaOwner(msg.areaID, msg.owner);
            }
            else if (!panel.IsVisible())
            {
                // The text is set only when the panel is hidden. Later progress messages with the
                // panel already open change nothing.
                panel.text = TEXT.MESSAGE("CampBattleCollecting");
                panel.SetVisible(true, false);
            }
            return true;
        }

        private static bool OnCampBattleChange(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_CAMPBATTLE_AREA_CHANGE>(stream);
            Singleton<CampBattleManager>.inst.SetAreaOwner(msg.areaID, msg.owner);
            UI.FloatingBox(string.Format(TEXT.MESSAGE("CampBattleAreaChange"), CampName(msg.owner)), 100);
            return true;
        }

        private static string CampName(int camp)
        {
            // Camp 1 maps to the ZYLM label and camp 2 to HJWD. Any other value, including 0 as
            // used for a draw, gives an empty name.
            return camp == 1 ? TEXT.LABEL("ZYLM") : camp == 2 ? TEXT.LABEL("HJWD") : string.Empty;
        }

        private static bool OnCampBattleAreaDone(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_CAMPBATTLE_AREA_ALLDONE>(stream);
            var mgr = Singleton<CampBattleManager>.inst;
            // Winner and state are set together here, as in OnCampBattleResult and
            // OnCampBattleEqualResult.
            mgr.Winner = msg.owner;
            mgr.CurState = CampBattleManager.State.End;
            UI.FloatingBox(string.Format(TEXT.MESSAGE("CampBattleAllDone"), CampName(msg.owner)), 100);
            return true;
        }

        private static bool OnCampBattleNotify(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_NOTIFY_CAMP_BATTLE_START>(stream);
            // The step number is used twice: it is cast straight to the State enum, and it is
            // appended to the text key. Step 2, for example, shows CampBattleStep2.
            Singleton<CampBattleManager>.inst.CurState = (CampBattleManager.State)msg.step;
            UI.FloatingBox(TEXT.MESSAGE("CampBattleStep" + msg.step), 100);
            return true;
        }

        private static bool OnCampBattleKill(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_CAMPBATTLE_KILL>(stream);
            Singleton<CampBattleManager>.inst.KillCnt = msg.killCnt;
            UI.FloatingBox(string.Format(TEXT.MESSAGE("CampBattleKill"), msg.killerName, msg.deadName), 100);
            return true;
        }

        private static bool OnCampBattleResult(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_CAMPBATTLE_AREA_RESULT>(stream);
            var mgr = Singleton<CampBattleManager>.inst;
            mgr.Winner = msg.winner;
            mgr.CurState = CampBattleManager.State.End;
            // Winning is decided by comparing the winner number with the player's camp cast to
            // int.
            UI.FloatingBox(TEXT.MESSAGE(msg.winner == (int)PLAYER.campType ? "CampBattleWin" : "CampBattleLose"), 100);
            return true;
        }

        private static bool OnCampBattleInfo(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_CAMPBATTLE_INFO>(stream);
            var mgr = Singleton<CampBattleManager>.inst;
            mgr.CurState = (CampBattleManager.State)msg.state;
            mgr.CampBattleTimes = msg.times;
            // List positions are 0-based while areas start at 1. The list [2, 1] gives area 1 to
            // camp 2 and area 2 to camp 1.
            for (int i = 0; i < msg.areaOwners.Count; i++)
                mgr.SetAreaOwner(i + 1, msg.areaOwners[i]);
            return true;
        }

        private static bool OnCampFamous(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_CHANGE_FAMOUS>(stream);
            var actor = CharacterManager.inst.GetActor(msg.instanceId);
            // The famous flag is stored only when the changed actor is the player's own character.
            if (actor != null && actor.Info.uid == PLAYER.current_character_uid)
                Singleton<CampBattleManager>.inst.IsFamous = msg.isFamous;
            return true;
        }

        private static bool OnCampBattleLimit(MemoryStream stream)
        {
            m_protocol.OnMessageParse<PKS_ZC_CAMPBATTLE_NOTOPEN>(stream);
            UI.FloatingBox(TEXT.MESSAGE("CampBattleMapClose"), 100);
            return true;
        }

        private static bool OnCampBattleEqualResult(MemoryStream stream)
        {
            m_protocol.OnMessageParse<PKS_ZC_CAMPBATTLE_EQUAL>(stream);
            var mgr = Singleton<CampBattleManager>.inst;
            // A draw stores Winner 0, which CampName turns into an empty name.
            mgr.Winner = 0;
            mgr.CurState = CampBattleManager.State.End;
            UI.FloatingBox(TEXT.MESSAGE("CampBattleEqual"), 100);
            return true;
        }

        private static bool OnCampBattleLastWinner(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_CAMPBATTLE_LAST_WINNER>(stream);
            // Only the winner is updated; CurState is left as it is.
            Singleton<CampBattleManager>.inst.Winner = msg.camp;
            return true;
        }
        #endregion

        #region Wedding
        private static bool OnWeddingGoRegistry(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_LOVER_GET_ENGAGEMENT>(stream);
            // Success opens the priest check panel. On failure, NORMALERROR shows
            // WeddingOtherError and any other error code shows WeddingRegistryFail.
            if (msg.Result == PKS_ZC_LOVER_GET_ENGAGEMENT.RESULT.SUCCESS)
                UI.GetPanel<Panel_WeddingPriestCheck>().SetVisible(true);
            else
                UI.FloatingBox(TEXT.MESSAGE(msg.ErrorCode == PKS_ZC_LOVER_GET_ENGAGEMENT.ERRORCODE.NORMALERROR ? "WeddingOtherError" : "WeddingRegistryFail"), 100, new Color());
            return true;
        }

        private static bool OnGetWeddingTimes(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_LOVER_GET_WEDDINGTIMES>(stream);
            WeddingManager.inst.OnGetWeddingTimes(msg.weddingTimes);
            return true;
        }

        private static bool OnChooseWeddingTimes(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_LOVER_CHOOSE_WEDDINGTIME>(stream);
            // Only a SUCCESS result is passed on as true; every other result becomes false.
            WeddingManager.inst.OnChooseWeddingTime(msg.Result == PKS_ZC_LOVER_CHOOSE_WEDDINGTIME.RESULT.SUCCESS);
            return true;
        }

        private static void ShowMarriedError(string code)
        {
            // The text key is "Wedding" followed by the given code, so the caller's result text
            // chooses the message.
            UI.FloatingBox(TEXT.MESSAGE("Wedding" + code), 100, new Color());
        }

        /// <summary>To the one asked, a proposal (with the asker's name); to the asker, the result of sending it.</summary>
        private static bool OnGetMarriedRequest(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_LOVER_GET_MARRIED_REQUSET>(stream);
            // Any non-success result shows the error text. On success, a name that is present and
            // differs from the player's own name means this player is being asked. An empty name
            // or the player's own name means this player sent the request.
            if (msg.Result != PKS_ZC_LOVER_GET_MARRIED_REQUSET.RESULT.SUCCESS)
                ShowMarriedError(msg.Result.ToString());
            else if (!string.IsNullOrEmpty(msg.name) && msg.name != PLAYER.CurrentActorInfo.name)
                WeddingManager.inst.OnProposal(msg.name, msg.weddingTime);
            else
                UI.FloatingBox(TEXT.MESSAGE("WeddingRequestSent"), 100, new Color());
            return true;
        }

        private static bool OnGetMarriedAnswer(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_LOVER_GET_MARRIED_ANSWER>(stream);
            // AGREE stores the wedding time and then shows it with the partner's name. REFUSE
            // shows only the name, and any other result goes to ShowMarriedError.
            if (msg.Result == PKS_ZC_LOVER_GET_MARRIED_ANSWER.RESULT.AGREE)
            {
                WeddingManager.inst.weddingTime = msg.weddingTime;
                UI.FloatingBox(string.Format(TEXT.MESSAGE("WeddingAgree"), msg.name, msg.weddingTime), 100, new Color());
            }
            else if (msg.Result == PKS_ZC_LOVER_GET_MARRIED_ANSWER.RESULT.REFUSE)
                UI.FloatingBox(string.Format(TEXT.MESSAGE("WeddingRefuse"), msg.name), 100, new Color());
            else
                ShowMarriedError(msg.Result.ToString());
            return true;
        }

        private static bool OnEnterMarriageDungeon(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_ENTER_MARRIAGE_DUNGEON>(stream);
            // Any result other than 1 shows TrumpetNoWedding.
            if (msg.result != 1)
                UI.FloatingBox(TEXT.MESSAGE("TrumpetNoWedding"), 100, new Color());
            return true;
        }

        private static bool OnGetWeddingInfo(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_LOVER_GET_LOVER_CARDINFO>(stream);
            // The fields are written into the existing weddingInfo object, so anything holding
            // that object sees the new values. The payload's canInvitation is stored as canInvite.
            var info = WeddingManager.inst.weddingInfo;
            info.weddingTime = msg.weddingTime;
            info.loverName = msg.loverName;
            info.loverCardId = msg.loverCardId;
            info.jobID = msg.jobID;
            info.happinessValue = msg.happinessValue;
            info.isGiftBagAlreadyOpen = msg.isGiftBagAlreadyOpen;
            info.canInvite = msg.canInvitation;
            return true;
        }

        private static bool OnGetMarriageGift(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_LOVER_GET_GIFTBAG>(stream);
            // The gift bag is marked open only on SUCCESS; other results leave the flag unchanged.
            if (msg.result == PKS_ZC_LOVER_GET_GIFTBAG.Result.SUCCESS)
                WeddingManager.inst.weddingInfo.isGiftBagAlreadyOpen = true;
            else
                UI.FloatingBox(TEXT.MESSAGE("WeddingGiftBagFail"), 100, new Color());
            return true;
        }

        private static bool OnGetDivorce(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_LOVER_DIVORCE>(stream);
            if (msg.Result == 1)
            {
                // A successful divorce clears the lover data and replaces weddingInfo with a fresh
                // instance. Any earlier reference to the old info object no longer matches the
                // manager.
                WeddingManager.inst.SetLoverInfo(0, string.Empty, string.Empty, false, 0);
                WeddingManager.inst.weddingInfo = new WeddingManager.WeddingInfo();
                UI.FloatingBox(TEXT.MESSAGE("DivorceSuccess"), 100, new Color());
            }
            else
                UI.FloatingBox(TEXT.MESSAGE("DivorceFail"), 100, new Color());
            return true;
        }

        private static bool OnGetWeddingTrumpet(MemoryStream stream)
        {
            var msg = m_protocol.OnMessageParse<PKS_ZC_LOVER_USE_WEDDINGSPEAKER>(stream);
            // Result 80 shows TrumpetWeddingFinished and 79 shows TrumpetNoWedding. Result 1 shows
            // nothing, and any other value shows WeddingOtherError.
            if (msg.result == 80)
                UI.FloatingBox(TEXT.MESSAGE("TrumpetWeddingFinished"), 100, new Color());
            else if (msg.result == 79)
                UI.FloatingBox(TEXT.MESSAGE("TrumpetNoWedding"), 100, new Color());
            else if (msg.result != 1)
                UI.FloatingBox(TEXT.MESSAGE("WeddingOtherError"), 100, new Color());
            return true;
        }

        private static bool OnWeddingGotoPriest(MemoryStream stream)
        {
            // The payload is parsed but unused; the same priest check panel opens as after a
            // successful registry.
            m_protocol.OnMessageParse<PKS_ZC_LOVER_GOTO_PRIEST>(stream);
            UI.GetPanel<Panel_WeddingPriestCheck>().SetVisible(true);
            return true;
        }
        #endregion
    }
}
