/*
 * Drives the HUD buttons for in-map actions: leaving a dungeon or map, calling family help,
 * collecting camp crystals and flags, walking to an NPC, triggering a stage boss and viewing stage
 * rewards. Awake caches the child buttons and wires each click handler. Init, or its public parts
 * called separately, decides which buttons are visible from player, map and quest state and then
 * lays out the grid again. Crystal and flag clicks hand their own event method to
 * BattleAssistManager.Start so that step can be run again. Leaving goes through a yes/no box,
 * except on a camp map outside a dungeon, and the answer picks the server request by dungeon kind;
 * the family-help cooldown is kept in PlayerPrefs.
 */
using System;
using UnityEngine;
using System.Collections;

public class Widget_LeaveDungeon : MonoBehaviour
{
    private Transform mLeaveBtn;
    private Transform mHelpBtn;
    private Transform mFlagBtn;
    private Transform mCrystalBtn;
    private Transform mNPCBtn;
    private Transform mOnHookBtn;
    /// <summary>
    /// Parent of most buttons; Reposition on it lays the children out again after their visibility
    /// changes.
    /// </summary>
    private UIGrid mGrid;

    /// <summary>
    /// Cached singleton that receives the crystal and flag event methods as callbacks together with
    /// an assist state.
    /// </summary>
    private BattleAssistManager mManager;

    private void Awake()
    {
        // Paths under "Grid/" are laid out by the grid, while the on-hook and reward buttons are
        // direct children placed outside it; a missing child makes the following .gameObject or
        // GetComponent call throw in Awake.
        mGrid = transform.Find("Grid").GetComponent<UIGrid>();
        mLeaveBtn = transform.Find("Grid/Sprite_LeaveDungeon");
        mHelpBtn = transform.Find("Grid/Sprite_Help");
        mCrystalBtn = transform.Find("Grid/Sprite_Crystal");
        mFlagBtn = transform.Find("Grid/Sprite_Flag");
        mNPCBtn = transform.Find("Grid/Sprite_NPC");
        mOnHookBtn = transform.Find("Sprite_OnHook");

        UIEventListener.Get(mLeaveBtn.gameObject).onClick += OnClickLeave;
        UIEventListener.Get(mHelpBtn.gameObject).onClick += OnClickHelp;
        UIEventListener.Get(mFlagBtn.gameObject).onClick += OnFlagClick;
        UIEventListener.Get(mCrystalBtn.gameObject).onClick += OnCrystalClick;
        UIEventListener.Get(mNPCBtn.gameObject).onClick += OnFindNPCClick;
        UIEventListener.Get(mOnHookBtn.gameObject).onClick += OnHookClick;
        // Assigned with = rather than +=, so it replaces any handler already set on that listener.
        UIEventListener.Get(transform.FindChild("Sprite_CheckReward").gameObject).onClick = OnPVERewardClick;

        mManager = BattleAssistManager.inst;
    }

    /// <summary>
    /// Needs Awake to have run; each step only toggles visibility, and the final Reposition lays
    /// the grid out once for all of them.
    /// </summary>
    public void Init()
    {
        UpdateHelp();
        InitCrystalCollect();
        InitFlagCollect();
        InitFindNPC();
        CheckOnHook();
        mGrid.Reposition();
    }

    public void UpdateHelp()
    {
        CheckFamilyHelp();
    }

    /// <summary>
    /// The on-hook and reward buttons show only inside a NormalPve dungeon when the mode is not
    /// WonderLand; in every other case both hide.
    /// </summary>
    private void CheckOnHook()
    {
        if (PLAYER.CurDungeonInfo != null && PLAYER.CurDungeonInfo.DungeonType == DEF_DungeonType.NormalPve
                    && PLAYER.IsInDungeon && PLAYER.DungeonModeInfo != PLAYER.DungeonMode.WonderLand)
        {
            OnHookEnable(true);
        }
        else
        {
            OnHookEnable(false);
        }
    }

    private void CheckFamilyHelp()
    {
        // Help needs a family id other than -1, the player outside any dungeon, and PVPExpManager
        // not reporting its map.
        if (FamilyManager.Inst.RealTimeFamilyId != -1 && !PLAYER.IsInDungeon && !PVPExpManager.Inst.IsInMap())
        {
            HelpEnable(true);
        }
        else
        {
            HelpEnable(false);
        }
    }

    public void InitFindNPC(bool force = false)
    {
        // Hidden by default; it shows only in ZONE2 once the camp battle is in State.End, or there
        // when force is true, so force has no effect in other zones. It repositions the grid
        // itself because it is public and can be called outside Init.
        mNPCBtn.gameObject.SetActive(false);
        if (Singleton<MapManager>.inst.zoneID == DEF_PVP.ZONE2)
        {
            if (Singleton<CampBattleManager>.inst.CurState == CampBattleManager.State.End || force)
            {
                mNPCBtn.gameObject.SetActive(true);
            }
        }
        mGrid.Reposition();
    }

    // init crystal
    private void InitCrystalCollect()
    {
        // Shown only in ZONE1 while QuestManager has a camp crystal task; any other zone hides it.
        if (Singleton<MapManager>.inst.zoneID == DEF_PVP.ZONE1)
        {
            Quest task = QuestManager.FindCampCrystalTask();
            if (task != null)
            {
                mCrystalBtn.gameObject.SetActive(true);
            }
            else
            {
                mCrystalBtn.gameObject.SetActive(false);
            }
        }
        else
        {
            mCrystalBtn.gameObject.SetActive(false);
        }
    }

    // init flag
    private void InitFlagCollect()
    {
        // Same rule for the flag button using the camp flag task; the checkpoint flag is ignored
        // here.
        if (Singleton<MapManager>.inst.zoneID == DEF_PVP.ZONE1)
        {
            bool isChechPoint;
            Quest task = QuestManager.FindCampFlagTask(out isChechPoint);
            if (task == null)
            {
                mFlagBtn.gameObject.SetActive(false);
            }
            else
            {
                mFlagBtn.gameObject.SetActive(true);
            }
        }
        else
        {
            mFlagBtn.gameObject.SetActive(false);
        }
    }

    public void HelpEnable(bool enable)
    {
        mGrid.transform.Find("Sprite_Help").gameObject.SetActive(enable);
    }

    public void OnHookEnable(bool enable)
    {
        transform.Find("Sprite_OnHook").gameObject.SetActive(enable);
        if (enable)
        {
            // Picks the stage after the last one killed and falls back to the current stage when
            // the PVE table has no next entry, e.g. KillStage 10 with no entry 11 shows stage 10's
            // monster. The final key must exist in PVEDataDic or the indexer throws.
            int nextKill = PLAYER.Currrencise[CurrenciesType.KillStage] + 1;
            if (!PLAYER.PVEDataDic.ContainsKey(nextKill))
            {
                nextKill = PLAYER.Currrencise[CurrenciesType.KillStage];
            }
            DataProperty.Data data = PLAYER.PVEDataDic[nextKill];
            // The stage row names a monster, and that monster's AtlasDungeon atlas and HudIconName
            // sprite become the on-hook button's icon.
            DataProperty.Data monsterData = DataProperty.DataListManager.inst.GetData("Monster", data.GetString("monsterName"));
            UI.UpdateItemIconSprite(mOnHookBtn.GetComponent<UISprite>(), monsterData.GetString("AtlasDungeon"), monsterData.GetString("HudIconName"));
            transform.FindChild("Sprite_CheckReward").gameObject.SetActive(true);
        }
        else
        {
            transform.FindChild("Sprite_CheckReward").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Crystal assist step, registered with the assist manager as its callback; without a crystal
    /// task it only shows the CrystalDone message.
    /// </summary>
    private void OnCryStalEvent()
    {
        Quest task = QuestManager.FindCampCrystalTask();
        if (task != null)
        {
            if (task.IsComplete)
            {
                // For a completed task, while BlessingCount is above 0 and LastGemId is below 4,
                // it collects the nearest JiaChi goods for the task; otherwise it returns to town.
                if (CampManager.BlessingCount > 0 && CampManager.LastGemId < 4)
                {
                    Actor goods = Singleton<CharacterManager>.inst.FindNearestGoods(PLAYER.CurrentActor.transform.position, task.ID, DEF_PVP.JiaChi);
                    if (goods != null)
                    {
                        NET.GAME_REQ.Request_Collect(goods.Info.id);
                    }
                }
                else
                {
                    // The task's complete_trigger becomes the auto-pathfinding target that is set
                    // after BackTown is called.
                    string target = task.data.GetString("complete_trigger");
                    Singleton<MapManager>.inst.BackTown();
                    PLAYER.isAutoPathfinding = 1;
                    PLAYER.autoPFTarget = target;
                    PLAYER.autoPFType = 1;
                }
            }
            else
            {
                // For an incomplete task it collects the nearest BanZhuan goods for the task, and
                // nothing happens when none is found.
                Actor goods = Singleton<CharacterManager>.inst.FindNearestGoods(PLAYER.CurrentActor.transform.position, task.ID, DEF_PVP.BanZhuan);
                if (goods != null)
                {
                    NET.GAME_REQ.Request_Collect(goods.Info.id);
                }
            }
        }
        else
        {
            UI.FloatingBox(TEXT.MESSAGE("CrystalDone"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
        }
    }

    private void OnFindNPCClick(GameObject obj)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        OnFindNPCEvent();
    }

    private void OnPVERewardClick(GameObject obj)
    {
        // Fills the reward panel with the player's accumulated PvE rewards, exp and gold.
        Panel_PVEReward p = UI.GetPanel<Panel_PVEReward>();
        p.SetVisible(true);
        p.Init(PLAYER.PVERewards, PLAYER.PVEExp, PLAYER.PVEGolds);
    }

    private void OnHookClick(GameObject obj)
    {
        // After the boss request the on-hook and reward buttons hide until something calls
        // OnHookEnable(true) again, for example through Init.
        NET.GAME_REQ.Request_ActivationBoss();
        OnHookEnable(false);
    }

    public void OnFindNPCEvent()
    {
        // Moves the player to the NPC keyed ZhenYZFB; public, so it is also reachable without the
        // click sound.
        Singleton<MapManager>.inst.MoveToNPC("ZhenYZFB");
    }

    private void OnCrystalClick(GameObject obj)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);

        // The checks run in order, and each failure shows CantCollectCrystal and stops; Verify is
        // given 90 and the current actor.
        if (!Util.Verification.Verify(90, PLAYER.CurrentActor))
        {
            UI.FloatingBox(TEXT.MESSAGE("CantCollectCrystal"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }

        if (!CampManager.CanReceiveBuildMession())
        {
            UI.FloatingBox(TEXT.MESSAGE("CantCollectCrystal"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }

        // With a camp build quest already held, it registers the crystal step under the Crystal
        // state and runs it once now; otherwise it opens the build panel, whose AcceptDone leads
        // back here.
        if (QuestManager.campBuildQuest != null)
        {
            mManager.Start(BattleAssistManager.State.Crystal, OnCryStalEvent);
            OnCryStalEvent();
        }
        else
        {
            Panel_CampBuild panel = UI.GetPanel<Panel_CampBuild>();
            panel.AcceptDone = OnAcceptDone;
            panel.SetVisible(true);
        }
    }

    /// <summary>
    /// Callback from Panel_CampBuild; the retry runs in a coroutine on this component.
    /// </summary>
    public void OnAcceptDone()
    {
        StartCoroutine(DelayClickCrystal());
    }

    /// <summary>
    /// Waits one second and then runs the whole click path again with a null object, which the
    /// handler never reads. All checks apply again, and if the quest is still missing the panel
    /// opens again.
    /// </summary>
    IEnumerator DelayClickCrystal()
    {
        yield return new WaitForSeconds(1.0f);
        OnCrystalClick(null);
    }

    private void OnFlagClick(GameObject obj)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);

        // With campDailyDic empty, the click shows CantFlag and no flag step starts.
        if (QuestManager.campDailyDic.Count == 0)
        {
            UI.FloatingBox(TEXT.MESSAGE("CantFlag"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }

        OnFlagEvent();
    }

    public void OnFlagEvent()
    {
        // Registers itself under the Flag state on every call. It then returns to town when the
        // flag task is at a checkpoint, or otherwise asks to collect from the NPC tied to the
        // task; with no task or no NPC it does nothing more.
        mManager.Start(BattleAssistManager.State.Flag, OnFlagEvent);
        bool isChechPoint;
        Quest task = QuestManager.FindCampFlagTask(out isChechPoint);
        if (isChechPoint)
        {
            // back town
            Singleton<MapManager>.inst.BackTown();
        }
        else
        {
            if (task != null)
            {
                Actor npc = Singleton<CharacterManager>.inst.FindNPCByQuestID(task.ID);
                if (npc != null)
                {
                    NET.GAME_REQ.Request_Collect(npc.Info.id);
                }
            }
        }
    }

    private void OnClickHelp(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);

        // The last send time is server-synced time, written with ToString and read back with
        // DateTime.Parse.
        if (PlayerPrefs.HasKey("LastHelpTime"))
        {
            string strTime = PlayerPrefs.GetString("LastHelpTime");
            DateTime lastHelpTime = DateTime.Parse(strTime);
            DateTime nowTime = Singleton<RefreshTimer>.inst.GetSyncTime();
            TimeSpan ts = nowTime - lastHelpTime;
            DataProperty.Data familyConfigData = DataProperty.DataListManager.inst.GetData("FamilyConfig", 1);
            int helpDeltaTime = familyConfigData.GetInt("helpDelta");
            // A negative gap, where the stored time is later than now, resets the stamp and lets
            // the send go through.
            if (ts.TotalSeconds < 0)
            {
                PlayerPrefs.SetString("LastHelpTime", nowTime.ToString());
            }
            else if (helpDeltaTime > ts.TotalSeconds)
            {
                // Inside the cooldown it shows the remaining whole seconds and sends nothing, e.g.
                // helpDelta 60 with 45.7 s elapsed gives 60 - 45 = 15.
                int sec = helpDeltaTime - (int)ts.TotalSeconds;
                UI.FloatingBox(string.Format(TEXT.MESSAGE("FamilyHelpCD"), sec), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
                return;
            }
            else
            {
                PlayerPrefs.SetString("LastHelpTime", nowTime.ToString());
            }
        }
        else
        {
            // On first use it stores the current time and lets the send go through.
            DateTime now = Singleton<RefreshTimer>.inst.GetSyncTime();
            PlayerPrefs.SetString("LastHelpTime", now.ToString());
        }

        YunvaIM.TextMsgData msgData = new YunvaIM.TextMsgData();
        DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Announce", "family_help");
        msgData.playerInfo = new YunvaIM.ChatPlayer(0);
        msgData.playerInfo.NickName = PLAYER.CurrentActorInfo.name;
        msgData.playerInfo.Level = PLAYER.CurrentActorInfo.level.ToString();
        msgData.playerInfo.HeadIcon = PLAYER.CurrentActorInfo.hudIcon;
        msgData.playerInfo.IsMySelf = true;
        // The camp tag is empty when the player has not joined, and camp1 or camp2 by camp type;
        // any other type keeps the constructor's value.
        if (!PLAYER.IsAlreadyJoin)
        {
            msgData.playerInfo.Camp = string.Empty;
        }
        else if (PLAYER.campType == Util.CampType.CampA)
        {
            msgData.playerInfo.Camp = "camp1";
        }
        else if (PLAYER.campType == Util.CampType.CampB)
        {
            msgData.playerInfo.Camp = "camp2";
        }
        msgData.SendTime = System.DateTime.Now;
        msgData.ChatType = DEF_CHAT.Type.Family;
        msgData.RecTime = System.DateTime.Now;
        // Colon-joined fields: the announce dec text, zone, channel, x, y. The coordinates use the
        // invariant culture so the decimal separator is a dot, e.g. zone 1001, channel 2, position
        // (12.5, 3.25) gives "<dec>:1001:2:12.5:3.25".
        msgData.text = data.GetString("dec") + ":"
            + Singleton<MapManager>.inst.zoneID
            + ":" + PLAYER.Channel + ":" + PLAYER.CurrentActor.Pos.x.ToString(System.Globalization.CultureInfo.InvariantCulture)
            + ":" + PLAYER.CurrentActor.Pos.y.ToString(System.Globalization.CultureInfo.InvariantCulture);
        // Queued into the local channel view first, then sent through the chat manager.
        ChatManager.Inst.ChannelDataManager.QueueNotify(msgData, true);
        ChatManager.Inst.SendMessage(msgData);
        UI.FloatingBox(TEXT.MESSAGE("FamilyHelpSend"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
    }

    private void OnClickLeave(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);

        // On a camp PvP map outside a dungeon, leaving returns to town at once with no
        // confirmation.
        if (Singleton<MapManager>.inst.PVPType == DEF_PVP.Camp && !PLAYER.IsInDungeon)
        {
            Singleton<MapManager>.inst.BackTown();
        }
        else
        {
            // The wedding map, whose id comes from WeddingConfig row 1, gets its own confirmation,
            // and a yes calls SendDungeonLeave.
            if (Singleton<MapManager>.inst.zoneID ==
                DataProperty.DataListManager.inst.GetData("WeddingConfig", 1).GetInt("MapID"))
            {
                UI.MessageBox_YesNo(TEXT.MESSAGE("WeddingSecondConfirm"), MsgBoxCallback);
            }
            else
            {
                // Otherwise the confirmation text is chosen by dungeon type, and the first
                // matching branch wins; the elite types and NormalPveAdv share LEAVE_DUNGEON_CNT,
                // and anything unmatched gets LEAVE_DUNGEON.
                string title = string.Empty;
                if (PLAYER.DungeonModeInfo == PLAYER.DungeonMode.Dungeon &&
                    PLAYER.CurDungeonInfo != null &&
                    (PLAYER.CurDungeonInfo.DungeonType == DEF_DungeonType.AdvantureElite ||
                     PLAYER.CurDungeonInfo.DungeonType == DEF_DungeonType.FailySoulElite ||
                     PLAYER.CurDungeonInfo.DungeonType == DEF_DungeonType.ArtifactS1Elite ||
                     PLAYER.CurDungeonInfo.DungeonType == DEF_DungeonType.ArtifactS2Elite ||
                     PLAYER.CurDungeonInfo.DungeonType == DEF_DungeonType.NormalPveAdv))
                {
                    title = TEXT.MESSAGE("LEAVE_DUNGEON_CNT");
                }
                else if (PLAYER.DungeonModeInfo == PLAYER.DungeonMode.Dungeon &&
                    PLAYER.CurDungeonInfo.DungeonType == DEF_DungeonType.PartnerDungeon)
                {
                    title = TEXT.MESSAGE("LevelTeamGuardDungeon");
                }
                else if (PLAYER.DungeonModeInfo == PLAYER.DungeonMode.Dungeon &&
                    PLAYER.CurDungeonInfo.DungeonType == DEF_DungeonType.NormalPve)
                {
                    title = TEXT.MESSAGE("PVELeave");
                }
                else if (PLAYER.DungeonResMode == PLAYER.DungeonMode.Dungeon && PLAYER.CurDungeonInfo.DungeonType == DEF_DungeonType.Family)
                {
                    title = TEXT.MESSAGE("FamilyLeaveDungeon");
                }
                else
                {
                    title = TEXT.MESSAGE("LEAVE_DUNGEON");
                }
                UI.MessageBox_YesNo(title, "QUIT_OK", "QUIT_CANCEL", ConfirmLeaveDungeon);
            }
        }
    }

    private void MsgBoxCallback(bool isYes)
    {
        if (isYes)
        {
            PLAYER.SendDungeonLeave();
        }
    }

    private void ConfirmLeaveDungeon(bool isYes)
    {
        if (isYes)
        {
            // WonderLand leaves using CurWLDungeonInfo's id, NormalPve ends the dungeon instead of
            // leaving it, Family blocks the UI with a wait and leaves through
            // FamilyDungeonManager, and the rest send a plain leave. Every branch turns off
            // auto-hunt and resets auto mode when the simple player panel reports it on.
            if (PLAYER.DungeonModeInfo == PLAYER.DungeonMode.WonderLand)
            {
                NET.GAME_REQ.Request_DungeonLeave(PLAYER.CurWLDungeonInfo.ID, PLAYER.DungeonUid);
                PLAYER.DisableAutoHuntMode();
                if (UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt())
                {
                    PLAYER.ResetAuto(false);
                }
            }
            else if (PLAYER.CurDungeonInfo.DungeonType == DEF_DungeonType.NormalPve)
            {
                PLAYER.SendDungeonEnd();
                PLAYER.SetDungeonEnd();
                PLAYER.DisableAutoHuntMode();
                if (UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt())
                {
                    PLAYER.ResetAuto(false);
                }
            }
            else if (PLAYER.CurDungeonInfo.DungeonType == DEF_DungeonType.Family)
            {
                PLAYER.DisableAutoHuntMode();
                if (UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt())
                {
                    PLAYER.ResetAuto(false);
                }
                UI.Wait(true);
                FamilyDungeonManager.Inst.RequestLeaveDungeon();
            }
            else
            {
                NET.GAME_REQ.Request_DungeonLeave(PLAYER.CurDungeonInfo.ID, PLAYER.DungeonUid);
                PLAYER.DisableAutoHuntMode();
                if (UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt())
                {
                    PLAYER.ResetAuto(false);
                }
            }
        }
        else
        {
            return;
        }
    }
}
