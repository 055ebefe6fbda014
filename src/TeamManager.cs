/*
 * Keeps the client's team state in static fields, turns player actions into team requests and
 * turns server replies into state changes and panel refreshes. Action methods check local
 * conditions first: on the first failed check they show a floating message and return; otherwise
 * they send a request through NET.GAME_REQ. The matching On handlers then update InTeam,
 * IsCaptain, IsPublished, TeamType, myTeam and teamList, refresh Panel_PlayerInfoSimple and
 * refresh Panel_TeamNormalDungeon if it is open. Pending join prompts and captain-transfer prompts
 * are tracked by uid in three dictionaries holding the box, its show time and its countdown
 * coroutine; DoBoxTimer reads them and RemoveApplyUid clears them together. helpFlag and
 * isSingleTeam are set before a request is sent and steer how its later reply is shown, so they
 * must be set first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DataProperty;
using Holoville.HOTween;
using UnityEngine;

/// <summary>
/// Every member of TeamManager itself is static, so one shared team state exists for the whole
/// client until DelTeam or Clear resets it.
/// </summary>
public class TeamManager
{
    public static bool InTeam = false;
    public static bool IsCaptain = false;
    public static bool IsPublished = false;
    public static int TeamType = 0; //当前/已发布队伍
    public static int NewTeamType = 0; //暂存队伍
    public static bool UseTreasure = false; //需要二阶宝箱
    /// <summary>
    /// Null while not in a team; it is set in OnCreateTeam and cleared in DelTeam. The member
    /// handlers, FollowCaptain and CheckEnterCount dereference it directly, so they may only run
    /// while a team exists.
    /// </summary>
    public static Team myTeam = null;
    public static int dungeonID = 0; //buff区
    /// <summary>
    /// When myTeam is published, OnCreateTeam, OnPublishTeam and the sort in OnTeamTypeList keep it
    /// at the front of this list.
    /// </summary>
    public static List<Team> teamList = new List<Team>();
    /// <summary>
    /// Uid of the captain whose invite box is showing; a newer invite destroys the older box and
    /// overwrites this before the callback can read it.
    /// </summary>
    static int inviterUid;
    static GameObject lastInviteBox = null;
    /// <summary>
    /// False once a different type has been staged through SetTeamType; OnUnpublishTeam then
    /// republishes under NewTeamType.
    /// </summary>
    public static bool SameDungeon { get { return NewTeamType == TeamType; } }
    /// <summary>
    /// The entry-count currency and the buy-count currency for the current team dungeon, chosen in
    /// CheckEnterCount and read later by the buy callbacks and by OnTeamMember for Panel_TeamFull.
    /// </summary>
    static CurrenciesType cType;
    static CurrenciesType cType1;
    /// <summary>
    /// Set just before CreateTeam or a direct AskJoinTeam so that the following OnCreateTeam shows
    /// the dungeon panel and checks counts; it is cleared once used or when a reply ends the
    /// attempt.
    /// </summary>
    public static bool isSingleTeam = false;
    /// <summary>
    /// Holds the isHelp argument of the last AskJoinTeam. OnCreateTeam uses it to force the dungeon
    /// panel into existence and adopt the server's team type, CheckEnterCount uses it to skip the
    /// buy prompt, and OnJoinTeam uses it to choose the full-team message.
    /// </summary>
    static bool helpFlag = false;

    /// <summary>
    /// The three apply dictionaries share keys: an entry is added to all three at once and
    /// RemoveApplyUid removes it from all three. Join prompts are keyed by the applicant's uid, and
    /// the captain-transfer prompt by the player's own uid.
    /// </summary>
    static Dictionary<int, Coroutine> applyCDic = new Dictionary<int, Coroutine>();
    static Dictionary<int, IPanel> applyPDic = new Dictionary<int, IPanel>();
    /// <summary>
    /// Time.time when a prompt was shown; DoBoxTimer waits until 30 seconds past this value.
    /// </summary>
    static Dictionary<int, float> applyTDic = new Dictionary<int, float>();

    /// <summary>
    /// With no active type (0), the choice becomes both the active and the staged type and is
    /// copied onto myTeam; otherwise only the staged type changes. For example, TeamType 5 and a
    /// call with 7 leave TeamType 5 and NewTeamType 7, so SameDungeon turns false.
    /// </summary>
    public static void SetTeamType(int teamType)
    {
        if (TeamType == 0)
        {
            TeamType = NewTeamType = teamType;
            if (myTeam != null)
                myTeam.teamType = TeamType;
        }
        else
        {
            NewTeamType = teamType;
        }
    }

    /// <summary>
    /// The checks run in the order map, captain, dungeon. A player who is not in a team may still
    /// invite, because the captain check applies only when InTeam is set.
    /// </summary>
    public static void InviteJoinTeam(int inviteUid, string targetName)
    {
        if (Singleton<MapManager>.inst.CheckJoinTeam())
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamInvalidMap"), 100, default(Color), 400);
            return;
        }

        if (InTeam && !IsCaptain)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamNotCaptain"), 100, default(Color), 400);
            return;
        }

        if (PLAYER.IsInDungeon)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamInDungeon"), 100, default(Color), 400);
            return;
        }

        // The waiting notice appears as soon as the request is sent, before any reply arrives.
        NET.GAME_REQ.Request_InviteJoinTeam(inviteUid);
        var content = string.Format(TEXT.MESSAGE("TeamInviteWait"), targetName);
        UI.FloatingBox(content);
    }

    /// <summary>
    /// Any dungeon toast panel is removed first. Each result code is tested separately; codes
    /// without a case, success included, show nothing.
    /// </summary>
    public static void OnInviteJoinTeam(Message.Server.Game.Protocol.ZC.PKS_ZC_INVITE_JOIN_TEAM msg)
    {
        GameObject obj = GameObject.Find("Panel_DungeonToast(Clone)");
        GameObject.DestroyImmediate(obj);
        //0成功 2邀请者等级不足 6队伍人数已满 7玩家不在线 8玩家繁忙 20正在副本中
        if (msg.result == 7)
        {
            UI.FloatingBox(TEXT.MESSAGE("InviteFail"), 100, default(Color), 400);
        }
        if (msg.result == 8)
            UI.FloatingBox(TEXT.MESSAGE("TeamJoinFail4"), 100, default(Color), 400);
        if (msg.result == 6)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamJoinFail2"), 100, default(Color), 400);
        }
        if (msg.result == 2)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamInviteFail"), 100, default(Color), 400);
        }
        if (msg.result == 20)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamInDungeon"), 100, default(Color), 400);
        }
    }

    /// <summary>
    /// Invites from captains in InviteBlackUIDList are dropped with no box and no reply.
    /// </summary>
    public static void OnAskInviteJoinTeam(Message.Server.Game.Protocol.ZC.PKS_ZC_ASK_INVITE_JOIN_TEAM msg)
    {
        if (!PLAYER.InviteBlackUIDList.Contains(msg.captainUid))
        {

            // Only the latest invite stays answerable; the old box goes away before inviterUid is
            // overwritten for the new callback.
            GameObject.DestroyImmediate(lastInviteBox);

            // For level 30 the captain's name is followed by (Lv30) and inserted into the
            // TeamInvite text.
            var mbStr = string.Format(TEXT.MESSAGE("TeamInvite"), msg.captainName + "(Lv" + msg.captainLevel + ")");
            inviterUid = msg.captainUid;
            string str = TEXT.MESSAGE("RefuseInvite");
            lastInviteBox = UI.MessageBox_YesNoCheckBox(mbStr, str, AskInviteCallback);
        }
    }

    /// <summary>
    /// On yes, team and map are checked again because either may have changed while the box was
    /// open. If a check fails, nothing is sent and the blacklist checkbox is ignored. On no, the
    /// checkbox is applied and the refusal is always sent.
    /// </summary>
    static void AskInviteCallback(bool isYes, bool isChecked)
    {
        if (isYes)
        {
            if (InTeam)
            {
                UI.FloatingBox(TEXT.MESSAGE("AlreadyInTeam"), 100, default(Color), 400);
                return;
            }

            if (Singleton<MapManager>.inst.CheckJoinTeam())
            {
                UI.FloatingBox(TEXT.MESSAGE("TeamInvalidMap"), 100, default(Color), 400);
                return;
            }
        }
        // The inviter is added at most once, so OnAskInviteJoinTeam drops their later invites.
        if (isChecked)
        {
            if (!PLAYER.InviteBlackUIDList.Contains(inviterUid))
            {
                PLAYER.InviteBlackUIDList.Add(inviterUid);
            }
        }
        NET.GAME_REQ.Request_AnswerInviteJoinTeam(isYes, inviterUid);
    }


    /// <summary>
    /// The refusal text is shown for every reply, whatever its result.
    /// </summary>
    public static void OnAnswerInviteJoinTeam(Message.Server.Game.Protocol.ZC.PKS_ZC_ANSWER_INVITE_JOIN_TEAM msg)
    {
        //0回复异常 1回复成功 3邀请者不在线 4时间相隔太远 5对方已在队伍中
        var content = string.Format(TEXT.MESSAGE("TeamRefuseJoin"), msg.inviterName);
        UI.FloatingBox(content, 100, default(Color), 400);
    }

    /// <summary>
    /// Only result 1 goes past the early returns. The existing Team object from teamList is reused
    /// when its id matches, or a new one is built. teamList is then rebuilt and the published state
    /// and the panels are settled from the team type.
    /// </summary>
    public static void OnCreateTeam(Message.Server.Game.Protocol.ZC.PKS_ZC_CREATE_TEAM msg)
    {
        if (msg.result != 1) isSingleTeam = false; // a refused create: the next team that comes is no new one of ours
        if (msg.result == 11)
        {
            UI.FloatingBox(TEXT.MESSAGE("LevelNotEnough"), 100, default(Color), 400);
            return;
        }
        if (msg.result != 1) return;
        InTeam = true;
        var ps = UI.GetPanel<Panel_PlayerInfoSimple>();
        if (msg.captainUid == PLAYER.CurrentActorInfo.uid)
        { IsCaptain = true; ps.ShowCaptain(true); }
        // The rebuilt list holds myTeam first, only if it has a type, followed by other teams
        // whose captain differs; for example, [A with our captain, B] becomes [myTeam, B], which
        // drops the stale copy of this team.
        List<Team> newTeams = new List<Team>();
        myTeam = FindTeam(msg.teamID);
        if (myTeam == null)
            myTeam = new Team(msg);
        else
        {
            // The cached instance is refreshed rather than replaced, so the object teamList held
            // stays the same.
            myTeam.Update(msg);
            myTeam.AddSelf();
        }
        if (myTeam.teamType > 0)
            newTeams.Add(myTeam);
        foreach (var item in teamList)
        {
            if (item.captainUid != myTeam.captainUid)
                newTeams.Add(item);
        }
        teamList = newTeams;
        ps.EnableTeam(msg.memberList.Count > 0);

        // The panel is taken only if it already exists; with helpFlag it is created instead and
        // the server's type becomes active and staged.
        Panel_TeamNormalDungeon panel = UI.GetPanelExist<Panel_TeamNormalDungeon>();
        if (helpFlag)
        {
            panel = UI.GetPanel<Panel_TeamNormalDungeon>();
            NewTeamType = TeamType = msg.teamType;
        }
        // A published team makes its type both active and staged; an unpublished one resets only
        // TeamType and leaves the staged choice in NewTeamType.
        IsPublished = myTeam.teamType > 0;
        
        if (IsPublished)
        {
            ps.ShowTeamDungeon(true);
            NewTeamType = TeamType = msg.teamType;
        }
        else
        {
            ps.ShowTeamDungeon(false);
            TeamType = 0;
        }

        // An open dungeon panel is refreshed; otherwise, after CreateTeam or a direct join, the
        // panel is shown if it exists and isSingleTeam is consumed. CheckEnterCount runs in both
        // branches.
        if (panel != null && panel.IsVisible())
        {
            panel.Invalidate();
            CheckEnterCount();
        }
        else if (isSingleTeam)
        {
            if (panel != null) panel.SetVisible(true);

            ps.ShowTeamDungeon(true);

            isSingleTeam = false;
            CheckEnterCount();
        }
    }

    /// <summary>
    /// Refreshes three timers, then picks the currencies from the dungeon type of myTeam and
    /// prompts when the entry count is used up.
    /// </summary>
    static void CheckEnterCount()
    {
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_TEAM);
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.TeamNormalDungeonBuyFreq);
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.TeamGuard);
        
        var dInfo = PLAYER.GetTeamDungeon(myTeam.teamType);
        // This default covers types that match no case; cType1 has no default and is set only by
        // the matching cases.
        cType = CurrenciesType.TeamNormalDungeonCount_1;
        switch (dInfo.DungeonType)
        {
            case 9:
                cType = CurrenciesType.TeamNormalDungeonCount_1;
                cType1 = CurrenciesType.TeamNormalDungeonBuyFreq_1;
                break;
            case 10:
                cType = CurrenciesType.TeamNormalDungeonCount_2;
                cType1 = CurrenciesType.TeamNormalDungeonBuyFreq_2;
                break;
            case 11:
                cType = CurrenciesType.TeamNormalDungeonCount_3;
                cType1 = CurrenciesType.TeamNormalDungeonBuyFreq_3;
                break;
            case 14:
                cType = CurrenciesType.TeamGuardDungeonCount;
                cType1 = CurrenciesType.TeamGuardDungeonBuyFreq;
                break;
            case 23:
                cType = CurrenciesType.TowerDungeonCount;
                break;
        }
        // Type 23 uses only the tower count; when it is 0 or less a yes/no box opens whose
        // callback takes no further action.
        if (dInfo.DungeonType == 23 && PLAYER.Currrencise[cType] <= 0)
        {
            UI.MessageBox_YesNo(TEXT.MESSAGE("TowerTeamCntIsZero"), MsgBoxCallback2);
            return;
        }
        // For other types, the buy prompt appears only when helpFlag is off, the count is 0 or
        // less, and the type is not 12, 14, 18 or 23.
        if (!helpFlag && PLAYER.Currrencise[cType] <= 0 && dInfo.DungeonType != 18 && dInfo.DungeonType != 12 && dInfo.DungeonType != 14 && dInfo.DungeonType != 23)
        {
            UI.MessageBox_YesNo(TEXT.MESSAGE("TeamCntNotEnough"), MsgBoxCallback);
        }
    }

    /// <summary>
    /// Yes leads to a price check; no does nothing.
    /// </summary>
    static void MsgBoxCallback(bool isYes)
    {
        if (isYes)
        {
            // vipCnt is the next purchase number, clamped to at least 1 and at most the VIP limit
            // stored under cType1's name. For example, 2 purchases made with a limit of 5 gives 3,
            // which selects the DungeonCost row.
            var vipCnt = Mathf.Clamp(PLAYER.Currrencise[cType1] + 1, 1, PLAYER.CurrentActorInfo.VIPData.GetInt(cType1.ToString()));
            Data cost = DataListManager.inst.GetData("DungeonCost", vipCnt);
            string str = string.Empty;
            // The cost column depends on the buy currency; only the three normal-dungeon buy types
            // set a column name here.
            switch (cType1)
            {
                case CurrenciesType.TeamNormalDungeonBuyFreq_1:
                    str = "TeamNormal_1";
                    break;
                case CurrenciesType.TeamNormalDungeonBuyFreq_2:
                    str = "TeamNormal_2";
                    break;
                case CurrenciesType.TeamNormalDungeonBuyFreq_3:
                    str = "TeamNormal_3";
                    break;
            }
            // When diamonds cover the cost, the confirmation shows the cost and vipCnt - 1, the
            // purchases already made; otherwise a pay prompt opens.
            int diamondCost = cost.GetInt(str);
            if (PLAYER.Currrencise[CurrenciesType.Diamond] >= diamondCost)
            {
                string msgStr = string.Format(TEXT.MESSAGE("TeamCntBuy"), diamondCost, vipCnt - 1);
                UI.MessageBoxInfo1(msgStr, "MESSAGE_YES", "MESSAGE_NO", false, "UI", MsgBoxCallback1);
            }
            else
            {
                UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_PAY", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
            }
        }
    }

    /// <summary>
    /// The VIP limit is checked again when the player confirms; at or above the limit a VIP prompt
    /// opens instead of a buy request.
    /// </summary>
    static void MsgBoxCallback1(bool isYes)
    {
        if (isYes)
        {
            if (PLAYER.Currrencise[cType1] >= PLAYER.CurrentActorInfo.VIPData.GetInt(cType1.ToString()))
            {
                UI.MessageBox_YesNo(TEXT.MESSAGE("TeamVIPLevel"), UI.PayBoxCallBack);
            }
            else
            {
                // The buy request carries the dungeon type of myTeam, not the currency.
                DungeonInfo dInfo = PLAYER.GetTeamDungeon(myTeam.teamType);
                NET.GAME_REQ.Request_BuyTeamDungeonCnt(dInfo.DungeonType);
            }
        }
    }

    static void MsgBoxCallback2(bool isYes)
    {
        if (isYes)
        {
            return;
        }
    }

    /// <summary>
    /// Linear search by id; returns the first match, or null when none matches.
    /// </summary>
    static Team FindTeam(int teamID)
    {
        foreach (var item in teamList)
        {
            if (item.teamID == teamID)
                return item;
        }
        return null;
    }

    /// <summary>
    /// A teamType of 0 falls back to senceId, so CreateTeam(0) requests type 0. isSingleTeam is set
    /// before the request so that the OnCreateTeam reply shows the dungeon panel.
    /// </summary>
    public static void CreateTeam(int teamType, int senceId=0)
    {
        if (teamType == 0) teamType = senceId;
        isSingleTeam = true;
        NET.GAME_REQ.Request_CreateTeam(teamType);
    }

    //teamID 请求加入类型，0：快速加入 > 0：直接加入
    public static void AskJoinTeam(int teamID, int memberUid, bool isHelp, int sceneID = 0)
    {
        // helpFlag is stored before any check, so it changes even when a check fails and no
        // request goes out. Only a direct join (teamID not 0) sets isSingleTeam; a quick join
        // leaves it as it is.
        helpFlag = isHelp;
        if (Singleton<MapManager>.inst.CheckJoinTeam())
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamInvalidMap"), 100, default(Color), 400);
            return;
        }

        if (TeamManager.InTeam)
        {
            UI.FloatingBox(TEXT.MESSAGE("AlreadyInTeam"), 100, default(Color), 400);
            return;
        }

        if (PLAYER.IsInDungeon)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamInDungeon"), 100, default(Color), 400);
            return;
        }

        if (teamID != 0)
            isSingleTeam = true;

        NET.GAME_REQ.Request_AskJoinTeam(teamID, memberUid, isHelp, sceneID);
    }

    //队长被申请加入
    public static void OnAskJoinTeam(Message.Server.Game.Protocol.ZC.PKS_ZC_ASK_JOIN_TEAM msg)
    {
        // At most one prompt is kept per applicant. A repeat request destroys the old box, stops
        // its countdown and removes its entries, so the Dictionary.Add calls below do not throw on
        // a duplicate key.
        var box = applyPDic.ContainsKey(msg.applyUid) ? applyPDic[msg.applyUid] : null;
        if (applyPDic.ContainsKey(msg.applyUid))
        {
            //被上一次弹框阻挡,先销毁，再弹新的，并去掉自动逻辑
            if (box)
                GameObject.DestroyImmediate(box.gameObject);
            Coroutine oldCoroutine;
            // The countdown runs on Panel_PlayerInfoSimple, so it has to be stopped through that
            // panel.
            if (applyCDic.TryGetValue(msg.applyUid, out oldCoroutine) && oldCoroutine != null)
                UI.GetPanel<Panel_PlayerInfoSimple>().StopCoroutine(oldCoroutine);
            RemoveApplyUid(msg.applyUid);
        }
        var content = string.Format(TEXT.MESSAGE("JoinTeam"), string.Format("{0}{1}", msg.applyName, string.Format(TEXT.MESSAGE("LevelIs"), msg.applyLevel)));
        // The applicant's uid is passed to the box and comes back as param in AskJoinCallback.
        box = UI.MessageBox_YesNo(content, AskJoinCallback, msg.applyUid);
        var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
        applyPDic.Add(msg.applyUid, box);
        // DoBoxTimer measures its 30 seconds from the time stored here, indexing it by this uid.
        applyTDic.Add(msg.applyUid, Time.time);
        var coroutine = panel.OnJoinTeam(msg.applyUid); //倒计时
        applyCDic.Add(msg.applyUid, coroutine);
    }

    /// <summary>
    /// Sends a refusal and drops the uid's entries; when reached from DoBoxTimer, the box has
    /// already been destroyed.
    /// </summary>
    public static void AutoRefuse(int applyUid)
    {
        NET.GAME_REQ.Request_AnswerJoinTeam(false, applyUid);
        RemoveApplyUid(applyUid);
    }

    /// <summary>
    /// Dictionary.Remove ignores missing keys, so a second call for the same uid changes nothing.
    /// </summary>
    static void RemoveApplyUid(int applyUid)
    {
        applyCDic.Remove(applyUid);
        applyPDic.Remove(applyUid);
        applyTDic.Remove(applyUid);
    }

    /// <summary>
    /// When myTeam is full, nothing is sent and the countdown and the entries for param are left in
    /// place.
    /// </summary>
    static void AskJoinCallback(bool isYes, int param)
    {
        if (myTeam != null && myTeam.IsFull)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamFull"), 100, default(Color), 400);
            return;
        }

        NET.GAME_REQ.Request_AnswerJoinTeam(isYes, param);
        var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
        Coroutine applyCoroutine;
        if (applyCDic.TryGetValue(param, out applyCoroutine) && applyCoroutine != null)
            panel.StopCoroutine(applyCoroutine);
        RemoveApplyUid(param);
    }

    //0失败 1成功 2队长不存在 3队伍不存在 4地图未开启 5对方不在线 6队伍已满 7对方不存在 8时间相隔太远
    public static void OnJoinTeam(Message.Server.Game.Protocol.ZC.PKS_ZC_JOIN_TEAM msg)
    {
        // isSingleTeam is cleared for every result, then a message is shown for the listed failure
        // codes; success shows nothing here.
        isSingleTeam = false;
        GameObject dungeonNo = GameObject.Find("Panel_DungeonToast(Clone)");//无法一键加入时的弹出框
        GameObject.DestroyImmediate(dungeonNo);
        if (msg.result == 3)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamJoinFail1"), 100, default(Color), 400);
        }
        else if (msg.result == 4)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamInvalidMap"), 100, default(Color), 400);
        }
        else if (msg.result == 6)
        {
            // For a full team, the message depends on whether the join was a help request.
            if (helpFlag)
            {
                UI.FloatingBox(TEXT.MESSAGE("TeamIsFull"), 100, default(Color), 400);
            }
            else
            {
                UI.FloatingBox(TEXT.MESSAGE("TeamJoinFail2"), 100, default(Color), 400);
            }
        }
        else if (msg.result == 12)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamJoinFail3"), 100, default(Color), 400);
        }
        else if (msg.result == 58)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamAlreadyInDungeon"), 100, default(Color), 400);
        }
        else if (msg.result == 20)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamInDungeon"), 100, default(Color), 400);
        }
    }

    //队长拒绝申请加入
    public static void OnAnswerJoinTeam(Message.Server.Game.Protocol.ZC.PKS_ZC_ANSWER_ASK_JOIN_TEAM msg)
    {
        var content = string.Format(TEXT.MESSAGE("TeamRefuseAsk"), msg.captainName);
        UI.FloatingBox(content, 100, default(Color), 400);
    }

    /// <summary>
    /// Only result 19 shows a message, with the applicant's name; every other result is silent.
    /// </summary>
    public static void OnAnswerCaptain(Message.Server.Game.Protocol.ZC.PKS_ZC_ANSWER_JOIN_TEAM msg)
    {
        //0失败 1成功 2队长不存在 3队伍不存在 4地图未开启 5对方不在线 6队伍已满 7对方不存在 8时间相隔太远
        //9队伍信息检验失败 11对方等级不足 12目标队伍副本信息异常 15队伍不存在 18玩家不存在 19玩家处于其他队伍
        if (msg.result == 19)
        {
            string str = string.Format(TEXT.MESSAGE("AlreadyInOtherTeam"), msg.applyName);
            UI.FloatingBox(str, 100, default(Color), 400);
        }
    }

    /// <summary>
    /// Adds a member built from the message and refreshes both panels. When the local player
    /// captains a published team that is now full, Panel_TeamFull opens with cType and cType1 as
    /// CheckEnterCount last set them.
    /// </summary>
    public static void OnTeamMember(Message.Server.Game.Protocol.ZC.PKS_ZC_TEAM_MEMBER msg)
    {
        TeamMember newMem = new TeamMember(msg);
        myTeam.memberList.Add(newMem);
        var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
        panel.EnableTeam(myTeam.memberList.Count > 0);
        panel.Invalidate_Team();
        Panel_TeamNormalDungeon npanel = UI.GetPanelExist<Panel_TeamNormalDungeon>();
        if (npanel != null && npanel.IsVisible())
        {
            npanel.Invalidate();
        }

        if (IsCaptain && myTeam.IsFull && myTeam.teamType > 0 && IsPublished)
        {
            var pFull = UI.GetPanel<Panel_TeamFull>();
            DungeonInfo dInfo = PLAYER.GetTeamDungeon(myTeam.teamType);
            pFull.Init(dInfo.Name, dInfo.DungeonType, cType, cType1);
            pFull.SetVisible(true);
        }
    }

    public static void QuitTeam()
    {
        NET.GAME_REQ.Request_QuitTeam();
    }

    //队长退出,需要解散该队伍
    public static void OnQuitTeam(Message.Server.Game.Protocol.ZC.PKS_ZC_QUIT_TEAM msg)
    {
        // Results 1 and 3 both reset the local team; only result 1 also sends a pending wedding
        // entry. teamList.Remove runs before DelTeam clears myTeam, and the list is re-requested
        // with TeamType before DelTeam sets it to 0, so the open panel reloads the same type.
        if (msg.result == 1)//主动退出
        {
            isSingleTeam = false;
            teamList.Remove(myTeam);

            var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
            panel.DisableTeam();
            panel.ShowCaptain(false);
            panel.ShowTeamDungeon(false);
            Panel_TeamNormalDungeon npanel = UI.GetPanelExist<Panel_TeamNormalDungeon>();
            if (npanel != null && npanel.IsVisible())
            {
                GetTeamTypeList(TeamType);
            }
            DelTeam();
            ChatManager.Inst.UpdateTeamChannel();

            // The wedding entry is sent only after a successful quit, and the flag is cleared so
            // it is sent once.
            if (joinWeddingFlag)
            {
                WeddingManager.inst.Request_EnterMarriageDungeon();
                joinWeddingFlag = false;
            }
        }
        else if (msg.result == 20)
        {
            UI.FloatingBox(TEXT.MESSAGE("CantLeaveTeamInDungeon"), 100, default(Color), 400);
        }
        else if (msg.result == 3)//队伍已经解散
        {
            UI.FloatingBox(TEXT.MESSAGE("NoTeam"), 100, default(Color), 400);
            isSingleTeam = false;
            teamList.Remove(myTeam);

            var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
            panel.DisableTeam();
            panel.ShowCaptain(false);
            panel.ShowTeamDungeon(false);
            Panel_TeamNormalDungeon npanel = UI.GetPanelExist<Panel_TeamNormalDungeon>();
            if (npanel != null && npanel.IsVisible())
            {
                GetTeamTypeList(TeamType);
            }
            DelTeam();
            ChatManager.Inst.UpdateTeamChannel();
        }
    }


    /// <summary>
    /// Resets the membership flags and myTeam and empties the apply dictionaries; NewTeamType and
    /// teamList stay, and Clear resets them as well.
    /// </summary>
    static void DelTeam()
    {
        InTeam = false;
        IsCaptain = false;
        myTeam = null;
        IsPublished = false;
        TeamType = 0;
        ClearApplyDic();
    }

    /// <summary>
    /// When the leaver was captain, the captain uid from the message is applied and marked before
    /// the leaver is removed; an unknown uid only refreshes the panels.
    /// </summary>
    public static void OnMemberQuitTeam(Message.Server.Game.Protocol.ZC.PKS_ZC_MEMBER_QUIT_TEAM msg)
    {
        var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
        TeamMember mem = GetMember(msg.quitUid);
        if (mem != null)
        {
            if (mem.isCaptain)
            {
                myTeam.captainUid = msg.captainUid;
                if (myTeam.captainUid == PLAYER.CurrentActorInfo.uid)
                { IsCaptain = true; panel.ShowCaptain(true); }
                UpdateCaptain(msg.captainUid);
            }
            myTeam.memberList.Remove(mem);
        }
        panel.Invalidate_Team();
        Panel_TeamNormalDungeon npanel = UI.GetPanelExist<Panel_TeamNormalDungeon>();
        if (npanel != null && npanel.IsVisible())
        {
            npanel.Invalidate();
        }
    }

    /// <summary>
    /// Sets the flag on the matching member without clearing it on the others.
    /// </summary>
    static void UpdateCaptain(int uid)
    {
        foreach (var item in myTeam.memberList)
        {
            if (item.uid == uid) item.isCaptain = true;
        }
    }

    /// <summary>
    /// Linear search of myTeam's members; returns null when none matches, and myTeam must not be
    /// null.
    /// </summary>
    static TeamMember GetMember(int mUid)
    {
        foreach (var item in myTeam.memberList)
        {
            if (item.uid == mUid)
                return item;
        }
        return null;
    }

    /// <summary>
    /// Only the captain may kick; others get a message and no request is sent.
    /// </summary>
    public static void KickMember(int kickUid)
    {
        if (!IsCaptain)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamNotCaptain"), 100, default(Color), 400);
            return;
        }

        NET.GAME_REQ.Request_QuitTeamMember(kickUid);
    }

    /// <summary>
    /// When the player is the one kicked, the whole team is reset through DelTeam; otherwise only
    /// that member is removed. The dungeon indicator is hidden in both cases.
    /// </summary>
    public static void OnKickMember(Message.Server.Game.Protocol.ZC.PKS_ZC_KICK_TEAM_MEMBER msg)
    {
        if (msg.kickUid == PLAYER.CurrentActorInfo.uid)
            DelTeam();
        else
        {
            var mem = GetMember(msg.kickUid);
            if (mem != null) myTeam.memberList.Remove(mem);
        }
        var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
        panel.Invalidate_Team();
        panel.ShowTeamDungeon(false);
    }

    /// <summary>
    /// Publishes under the staged NewTeamType, so a type chosen through SetTeamType while another
    /// one is active takes effect here.
    /// </summary>
    public static void PublishTeam()
    {
        if (!IsCaptain)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamNotCaptain"), 100, default(Color), 400);
            return;
        }

        NET.GAME_REQ.Request_PublishTeam(NewTeamType);
    }

    /// <summary>
    /// On success the reply's type becomes both active and staged, and myTeam is put at the front
    /// of teamList, followed by the previous entries in order.
    /// </summary>
    public static void OnPublishTeam(Message.Server.Game.Protocol.ZC.PKS_ZC_PUBLISH_TEAM msg)
    {
        if (msg.result != 1)//发布失败
        {
            return;
        }

        myTeam.AddSelf();
        myTeam.teamType = msg.teamType;
        NewTeamType = TeamType = myTeam.teamType;

        List<Team> newTeams = new List<Team>();
        newTeams.Add(myTeam);
        foreach (var item in teamList)
        {
            newTeams.Add(item);
        }
        teamList = newTeams;

        Panel_TeamNormalDungeon npanel = UI.GetPanelExist<Panel_TeamNormalDungeon>();
        if (npanel != null && npanel.IsVisible())
        {
            npanel.Invalidate();
            // Entry counts are checked only while the dungeon panel is open.
            CheckEnterCount();
        }

        var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
        panel.ShowTeamDungeon(true);
        IsPublished = true;
    }

    public static void GetTeamTypeList(int teamType)
    {
        NET.GAME_REQ.Request_TeamTypeList(teamType);
    }

    /// <summary>
    /// Rebuilds teamList from the reply. The entry with our captain reuses myTeam; for world boss
    /// and team guard types, teams from another camp are skipped. The list is then sorted so myTeam
    /// comes first, and the panel is refreshed, or opened if hidden.
    /// </summary>
    public static void OnTeamTypeList(Message.Server.Game.Protocol.ZC.PKS_ZC_TEAM_TYPE_LIST msg)
    {
        teamList.Clear();

        foreach (var item in msg.teamList)
        {
            if (myTeam != null && item.captainUid == myTeam.captainUid)
            {
                myTeam.Update(item);
                teamList.Add(myTeam);
                // Finding our team in the list is what marks it published here; nothing in this
                // method clears the flag.
                IsPublished = true;
            }
            else
            {
                if ((PLAYER.IsWorldBossDungeon(item.teamType)||PLAYER.IsTeamGuardDungeon(item.teamType)) 
                    && item.captainCamp!=(int)PLAYER.campType)
                {
                    continue;
                }
                Team t = new Team(item);
                teamList.Add(t);
            }
        }

        if(myTeam!=null && teamList.Count>0)
        {
            teamList.Sort(SortTeam);
        }

        Panel_TeamNormalDungeon panel = UI.GetPanel<Panel_TeamNormalDungeon>();
        if (panel.IsVisible())
        {
            panel.Invalidate();
        }
        else
        {
            SOUND.PlaySound(SOUND_PATH.BtnClick1);
            panel.SetVisible(true);
            // A depth two above the item panel draws the list on top of it.
            panel.SetDepth(UI.GetPanel<Panel_TeamDungeonItem>().GetComponent<UIPanel>().depth + 2);
        }
    }

    /// <summary>
    /// Puts a team with myTeam's captain before any other and treats every other pair as equal;
    /// List.Sort is unstable, so the relative order of the other teams is not kept.
    /// </summary>
    static int SortTeam(Team t1,Team t2)
    {
        if(t1.captainUid == myTeam.captainUid)
        {
            return -1;
        }
        else if(t2.captainUid == myTeam.captainUid)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Only the captain may unpublish; others get a message and no request is sent.
    /// </summary>
    public static void UnpublishTeam()
    {
        if (!IsCaptain)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamNotCaptain"), 100, default(Color), 400);
            return;
        }

        NET.GAME_REQ.Request_UnpublishTeam();
    }

    /// <summary>
    /// After a successful unpublish, a staged type that differs from the active one is published at
    /// once, so changing the type is done by unpublishing and republishing. TeamType itself is not
    /// reset here.
    /// </summary>
    public static void OnUnpublishTeam(Message.Server.Game.Protocol.ZC.PKS_ZC_UNPUBLISH_TEAM msg)
    {
        if (msg.result == 1)
        {
            isSingleTeam = false;
            teamList.Remove(myTeam);
            Panel_TeamNormalDungeon npanel = UI.GetPanelExist<Panel_TeamNormalDungeon>();
            if (npanel != null && npanel.IsVisible())
            {
                npanel.Invalidate();
            }
            var ps = UI.GetPanel<Panel_PlayerInfoSimple>();
            ps.ShowTeamDungeon(false);
            IsPublished = false;
            if (!SameDungeon)
                PublishTeam();
        }
    }

    /// <summary>
    /// Only the captain may hand over captaincy; others get a message and no request is sent.
    /// </summary>
    public static void TransferCaptain(int memberUid)
    {
        if (!IsCaptain)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamNotCaptain"), 100, default(Color), 400);
            return;
        }
        NET.GAME_REQ.Request_TransferCaptain(memberUid);
    }

    /// <summary>
    /// Keyed by the player's own uid, so at most one transfer prompt exists at a time; it shares
    /// the dictionaries with join prompts, which are keyed by applicants' uids.
    /// </summary>
    public static void OnASKTransferCaptain(Message.Server.Game.Protocol.ZC.PKS_ZC_ASK_TRANSFER_CAPTAIN msg)
    {
        var box = applyPDic.ContainsKey(PLAYER.CurrentActorInfo.uid) ? applyPDic[PLAYER.CurrentActorInfo.uid] : null;
        if (box)
        {
            GameObject.DestroyImmediate(box.gameObject);
            RemoveApplyUid(PLAYER.CurrentActorInfo.uid);
        }
        box = UI.MessageBox_YesNo(TEXT.MESSAGE("TeamTransCaptain"), TransferCaptainCallback, PLAYER.CurrentActorInfo.uid);
        var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
        applyPDic.Add(PLAYER.CurrentActorInfo.uid, box);
        applyTDic.Add(PLAYER.CurrentActorInfo.uid, Time.time);
        var coroutine = panel.OnTransferCaptain(PLAYER.CurrentActorInfo.uid);
        applyCDic.Add(PLAYER.CurrentActorInfo.uid, coroutine);
    }

    /// <summary>
    /// param is the player's own uid, given when the box was created; it is used here to find and
    /// stop the countdown.
    /// </summary>
    static void TransferCaptainCallback(bool isYes, int param)
    {
        NET.GAME_REQ.Request_AnswerTransferCaptain(isYes, PLAYER.CurrentActorInfo.uid);
        var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
        Coroutine transferCoroutine;
        if (applyCDic.TryGetValue(param, out transferCoroutine) && transferCoroutine != null)
            panel.StopCoroutine(transferCoroutine);
        RemoveApplyUid(PLAYER.CurrentActorInfo.uid);
    }

    /// <summary>
    /// When the countdown runs out on a transfer prompt, the transfer is accepted.
    /// </summary>
    public static void AutoAccept()
    {
        NET.GAME_REQ.Request_AnswerTransferCaptain(true, PLAYER.CurrentActorInfo.uid);
        RemoveApplyUid(PLAYER.CurrentActorInfo.uid);
    }
    
    /// <summary>
    /// Polls once per frame until 30 seconds have passed since the stored show time, then destroys
    /// the box and answers for the player: flag true refuses a join, false accepts a transfer. The
    /// uid must be in applyTDic when this starts, because it is indexed directly and a missing key
    /// throws KeyNotFoundException.
    /// </summary>
    public static IEnumerator DoBoxTimer(int applyUid, bool flag)
    {
        var showTime = applyTDic[applyUid];
        while (Time.time - showTime < 30)
        {
            yield return new WaitForEndOfFrame();
        }
        // The box is looked up again after the wait, so an entry removed in the meantime yields
        // null.
        GameObject box = applyPDic.ContainsKey(applyUid) ? applyPDic[applyUid].gameObject : null;
        GameObject.DestroyImmediate(box);
        if (flag)
            AutoRefuse(applyUid);
        else
            AutoAccept();
    }

    /// <summary>
    /// Results 15 and 18 leave the state unchanged. Otherwise the new captain uid is set, each
    /// member's flag is recomputed so that only matching uids are marked, and the player regains
    /// captaincy only if named.
    /// </summary>
    public static void OnTransferCaptain(Message.Server.Game.Protocol.ZC.PKS_ZC_TRANSFER_CAPTAIN msg)
    {
        //0成功 2申请者等级不足 15玩家不存在 18队伍不存在或队长离队倒计时已过
        if (msg.result == 15)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamMemberOffline"), 100, default(Color), 400);
            return;
        }
        if (msg.result == 18)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamMemLeave"), 100, default(Color), 400);
            return;
        }

        myTeam.captainUid = msg.newCaptainUid;
        var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
        panel.ShowCaptain(false);
        IsCaptain = false;
        foreach (var item in myTeam.memberList)
        {
            if (item.uid != myTeam.captainUid) item.isCaptain = false;
            else item.isCaptain = true;
        }
        if (PLAYER.CurrentActorInfo.uid == msg.newCaptainUid)
        {
            IsCaptain = true; panel.ShowCaptain(true);
        }
        if (IsPublished)
            panel.ShowTeamDungeon(true);
        else
            panel.ShowTeamDungeon(false);
        panel.Invalidate_Team();
    }

    /// <summary>
    /// myTeam must not be null, since the request uses its captain uid.
    /// </summary>
    public static void FollowCaptain()
    {
        if (PLAYER.IsInDungeon)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamInDungeon"), 100, default(Color), 400);
            return;
        }
        NET.GAME_REQ.Request_FollowCaptain(myTeam.captainUid);
    }

    /// <summary>
    /// Marks the first matching member online; an unknown uid leaves the list unchanged, but the
    /// panels still refresh.
    /// </summary>
    public static void OnTeamMemberOnline(Message.Server.Game.Protocol.ZC.PKS_ZC_TEAM_MEMBER_ONLINE msg)
    {
        foreach (var item in myTeam.memberList)
        {
            if (item.uid == msg.memberUid)
            {
                item.isOnline = true;
                break;
            }
        }
        var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
        panel.Invalidate_Team();
        Panel_TeamNormalDungeon npanel = UI.GetPanelExist<Panel_TeamNormalDungeon>();
        if (npanel != null && npanel.IsVisible())
        {
            npanel.Invalidate();
        }
    }

    /// <summary>
    /// If the captain went offline, the captain from the message is applied first. The second loop
    /// then clears both flags on the member going offline, so a former captain ends with isCaptain
    /// false.
    /// </summary>
    public static void OnTeamMemberOffline(Message.Server.Game.Protocol.ZC.PKS_ZC_TEAM_MEMBER_OFFLINE msg)
    {
        var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
        if (msg.memberUid == myTeam.captainUid)
        {
            myTeam.captainUid = msg.captainUid;
            if (PLAYER.CurrentActorInfo.uid == msg.captainUid)
            {
                IsCaptain = true;
                panel.ShowCaptain(true);
            }
            foreach (var item in myTeam.memberList)
            {
                if (item.uid == msg.captainUid)
                {
                    item.isCaptain = true;
                    break;
                }
            }
        }
        foreach (var item in myTeam.memberList)
        {
            if (item.uid == msg.memberUid)
            {
                item.isOnline = false;
                item.isCaptain = false;
                break;
            }
        }
        panel.Invalidate_Team();
        Panel_TeamNormalDungeon npanel = UI.GetPanelExist<Panel_TeamNormalDungeon>();
        if (npanel != null && npanel.IsVisible())
        {
            npanel.Invalidate();
        }
    }

    /// <summary>
    /// Returns when not in a team, so HP updates that arrive after leaving are ignored.
    /// </summary>
    public static void OnTeamMemberHP(Message.Server.Game.Protocol.ZC.PKS_ZC_TEAM_MEMBER_HP msg)
    {
        if (myTeam == null) return;
        foreach (var item in myTeam.memberList)
        {
            if (item.uid == msg.memberUid)
            {
                item.hp = msg.hp;
                item.maxHp = msg.maxHp;
                break;
            }
        }
        var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
        panel.Invalidate_Team();
    }

    /// <summary>
    /// Full reset: everything DelTeam clears, plus the staged type and the team list, then the
    /// panels are refreshed.
    /// </summary>
    public static void Clear()
    {
        DelTeam();
        NewTeamType = TeamType = 0;
        teamList.Clear();

        var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
        panel.Invalidate_Team();
        Panel_TeamNormalDungeon npanel = UI.GetPanelExist<Panel_TeamNormalDungeon>();
        if (npanel != null && npanel.IsVisible())
        {
            npanel.Invalidate();
        }
    }

    /// <summary>
    /// Only the dictionaries are emptied; the boxes and coroutines they referenced are left as they
    /// are.
    /// </summary>
    public static void ClearApplyDic()
    {
        applyCDic.Clear();
        applyPDic.Clear();
        applyTDic.Clear();
    }

    /// <summary>
    /// Returns true and the name of the first member below minLevel; for example, with minLevel 30
    /// and levels 35 and 28, it returns the 28-level member's name. With no team it returns true
    /// with a null name, so true alone does not mean a name was found.
    /// </summary>
    public static bool CheckMemberLevel(int minLevel, int maxLevel, out string name)
    {
        if (myTeam == null)
        {
            name = null;
            return true;
        }

        foreach (var item in myTeam.memberList)
        {
            if (item.level < minLevel)
            {
                name = item.name;
                return true;
            }
        }
        name = null;
        return false;
    }
    /// <summary>
    /// 0 means no help request has been sent yet.
    /// </summary>
    static float lastReqTime = 0f;

    /// <summary>
    /// Allows one help request per 20 seconds; a call 12.4 seconds after the last shows the tip
    /// with (int)(20 - 12.4) = 7 seconds left.
    /// </summary>
    public static void NeedHelp()
    {
        if (lastReqTime == 0)
        {
            NET.GAME_REQ.Request_NeedTeamHelp(1);
            lastReqTime = Time.time;
            Singleton<GameManager>.inst.CheckTeamHelp();
            UI.FloatingBox(TEXT.MESSAGE("TeamInviteSend"), 100, default(Color), 400);
        }
        else
        {
            float diff = Time.time - lastReqTime;
            if (diff > 20f)
            {
                NET.GAME_REQ.Request_NeedTeamHelp(1);
                lastReqTime = Time.time;
                Singleton<GameManager>.inst.CheckTeamHelp();
                UI.FloatingBox(TEXT.MESSAGE("TeamInviteSend"), 100, default(Color), 400);
            }
            else
            {
                var content = string.Format(TEXT.MESSAGE("TeamInviteTip"), (int)(20f - diff));
                UI.FloatingBox(content, 100, default(Color), 400);
            }
        }
    }

    /// <summary>
    /// Builds a team-channel notice that appears to come from the captain and names the kicked
    /// member, then queues it locally. The captain is the last member flagged isCaptain. It needs
    /// the kicked member still in memberList, except when the kicked player is the local one, for
    /// whom a new TeamMember holding only the player's name is built.
    /// </summary>
    public static void SendKickChatMsg(int kickUid, int captainCamp)
    {
        if (myTeam != null)
        {
            TeamMember cap = null;
            TeamMember kicked = null;
            for (int i = 0; i < myTeam.memberList.Count; i++)
            {
                var mem = myTeam.memberList[i];
                if (mem.isCaptain)
                {
                    cap = mem;
                }

                if (mem.uid == kickUid)
                {
                    kicked = mem;
                }
            }

            if (kickUid == PLAYER.CurrentActorInfo.uid)
            {
                kicked = new TeamMember();
                kicked.name = PLAYER.CurrentActorInfo.name;
            }

            // Nothing is queued unless both a captain and the kicked member were found.
            if(cap != null && kicked != null)
            {
                YunvaIM.TextMsgData txtmsg = new YunvaIM.TextMsgData();
                txtmsg.playerInfo = new YunvaIM.ChatPlayer(0);

                txtmsg.playerInfo.NickName = cap.name;
                txtmsg.playerInfo.IsMySelf = false;
                txtmsg.playerInfo.Level = cap.level.ToString();
                txtmsg.playerInfo.HeadIcon = cap.HeadIcon;
                txtmsg.playerInfo.GameUID = cap.uid.ToString();
                if (captainCamp == 1)//异人阵营的阵营色
                {
                    txtmsg.playerInfo.Camp = "camp1";
                }
                else if (captainCamp == 2)//冥界阵营的阵营色
                {
                    txtmsg.playerInfo.Camp = "camp2";
                }
                else
                {
                    txtmsg.playerInfo.Camp = string.Empty;
                }

                txtmsg.isLeft = true;
                txtmsg.SendTime = System.DateTime.Now;
                txtmsg.ChatType = DEF_CHAT.Type.Team;
                txtmsg.RecTime = System.DateTime.Now;
                txtmsg.text = string.Format(TEXT.MESSAGE("KickMember"), kicked.name);
                txtmsg.Source = YunvaIM.MsgSouce.Channel_Online;
                ChatManager.Inst.ChannelDataManager.QueueNotify(txtmsg);
            }
        }
    }

    /// <summary>
    /// Reads MaxScore from the Zone row of the current dungeon scene on each access.
    /// </summary>
    public static int TotalScore
    {
        get
        {
            Data data = DataListManager.inst.GetData("Zone", PLAYER.CurDungeonInfo.SceneID);
            return data.GetInt("MaxScore");
        }
    }

    /// <summary>
    /// Reads MaxCount from the same Zone row on each access.
    /// </summary>
    public static int TotalWave
    {
        get
        {
            Data data = DataListManager.inst.GetData("Zone", PLAYER.CurDungeonInfo.SceneID);
            return data.GetInt("MaxCount");
        }
    }

    /// <summary>
    /// Reads from row 1 of ConstConfig on each access.
    /// </summary>
    public static int TotalRewardCnt
    {
        get
        {
            var data = DataListManager.inst.GetData("ConstConfig", 1);
            return data.GetInt("TowerRewardCount");
        }
    }

    public static int ThresholdMonster
    {
        get
        {
            var data = DataListManager.inst.GetData("ConstConfig", 1);
            return data.GetInt("TowerThresholdMonsterCnt");
        }
    }

    public static int restScore = 0; //剩余分值
    public static int curWave = 0; //当前波数
    public static int towerTime = 0; //波数倒计时

    /// <summary>
    /// restScore 0 counts as unset and is seeded with TotalScore, so the first update warns only
    /// when its score is below the zone maximum. A score lower than the previous one triggers
    /// Warnning, and the time is given in milliseconds and shown in whole seconds; for example,
    /// 15500 gives 15.
    /// </summary>
    public static void RefreshTower(Message.Server.Game.Protocol.ZC.PKS_ZC_DUNGEON_COUNT_DOWN msg)
    {
        if (restScore == 0) restScore = TotalScore;
        curWave = msg.Count;
        towerTime = msg.Time / 1000;
        var panel = UI.GetPanel<Panel_Tower>();
        panel.SetVisible(true);

        if (msg.Score < restScore)
            panel.Warnning();
        restScore = msg.Score;
        // The next-wave countdown starts only while time remains.
        if (towerTime > 0)
            panel.NextWave(towerTime);
        panel.Refresh();

        if (UI.IsPanelVisible<Panel_TowerResult>())
        {
            Panel_TowerResult rp = UI.GetPanel<Panel_TowerResult>();
            rp.UpdateScoreReward();
        }
    }

    /// <summary>
    /// Must run between tower runs so that the next RefreshTower seeds restScore again from
    /// TotalScore.
    /// </summary>
    public static void ResetTowerInfo()
    {
        restScore = 0;
        curWave = 0;
        towerTime = 0;
    }

    /// <summary>
    /// Holds one battle's ranks, rewards, scores and kill count.
    /// </summary>
    public class BattleResult
    {
        public List<BattleMemInfo> RankList = new List<BattleMemInfo>();
        public List<PLAYER.RewardInfo> RewardEx = new List<PLAYER.RewardInfo>();
        public List<PLAYER.RewardInfo> RewardList = new List<PLAYER.RewardInfo>();

        public int Score1;
        public int Score2;

        public int teamRank;
        public int ownKillCnt;

        public bool IsWin;

        /// <summary>
        /// Clears scores, rank, kills and all three lists, but leaves IsWin as it is.
        /// </summary>
        public void Reset()
        {
            Score1 = 0;
            Score2 = 0;
            teamRank = 0;
            ownKillCnt = 0;
            RankList.Clear();
            RewardEx.Clear();
            RewardList.Clear();
        }
    }

    public class BattleMemInfo
    {
        public int rank;
        public string Name;
        public int killCnt;
    }

    /// <summary>
    /// One shared instance, reused across battles, so Reset has to be called between them.
    /// </summary>
    public static BattleResult Result = new BattleResult();
    /// <summary>
    /// OnQuitTeam checks and clears this after a successful quit.
    /// </summary>
    public static bool joinWeddingFlag = false;
}
