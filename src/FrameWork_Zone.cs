/*
 * Drives the in-game zone scene, both open-world maps and every dungeon mode. BeginScene resets
 * search and camera state, then sets up HUD panels, joystick and auto-hunt, either through
 * NormalBeginScene or the dungeon branch, which also covers the wedding map. The first enabled
 * tick (OnPrimeUpdate) either starts a client-side battle, asks the server to refresh monsters, or
 * flags RedEventManager entries as changed, and queues delayed UI checks. Each later tick, Process
 * drives networking, touch input, characters, UI and timers. ProcessInput turns the touch state
 * held on PLAYER into trigger, collect, target or move actions, sharing the indicator object and
 * the trigger-throttle timestamp across calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DataProperty;
using Share;
using Util;
using UnityEngine;

public class FrameWork_Zone : IFrameWork
{	
	public override string ID
	{
		get
		{
			return "Zone";
		}
	}

    /// <summary>
    /// Tap-to-move marker, created by the first NormalTouchEvent call and reused afterwards; hidden
    /// when another actor is tapped.
    /// </summary>
    GameObject indicator;
    /// <summary>
    /// ZooTimeEvent taken from the marker, re-initialised every time the marker is shown again.
    /// </summary>
    ZooTimeEvent timeEvent;
    
	/// <summary>
	/// Called from IFrameWork.OnBeginScene while the game cameras are off; they come back on at the
	/// first OnProcess tick, just before OnPrimeUpdate.
	/// </summary>
	protected override void BeginScene()
	{
        UI.ReleaseWait();
        PLAYER.Search.searchMonster = false;
        PetInfo.SetupMountHeightConfig();

        // Indexes UICamera.list[0] and [1], so at least two UI cameras must exist when the zone
        // starts.
        RecoveryCameraEventLayer();

        UI.SetVisiblePanel<Panel_Chat>(true, false);
        // The boss list is emptied on every zone entry, whichever branch follows.
        Singleton<CharacterManager>.inst.BossList.Clear();

        Singleton<ZooGameCamera>.inst.MoveMainCamera(false);
        
        // Open-world zones go to NormalBeginScene; all dungeon modes, arena and runfor included,
        // take the branch below.
        if (PLAYER.IsInDungeonMode() == false)
        {
            NormalBeginScene();
        }
        else
        {
            PLAYER.ResetDungeon();

            UI.SetVisiblePanel<Panel_PlayerInfoSimple>(true, false);
            UI.GetPanel<Panel_PlayerInfoSimple>().notInvalidate_TargetHud();

            // Auto-hunt is switched off on dungeon entry, and if the panel still reports it
            // active, the player's auto state is reset too.
            PLAYER.DisableAutoHuntMode();
            if (UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt()) PLAYER.ResetAuto(false);

            // When the action display reports it is showing, one toggle click is simulated, the
            // same step NormalBeginScene takes.
            if (UI.GetPanel<Panel_PlayerInfoSimple>().Action_IsShowTime()) UI.GetPanel<Panel_PlayerInfoSimple>().ActionToggleClick();

            // The panel's mask effect is turned off when the config disables it; CheckMaskEff then
            // applies the config value to the player.
            if (UI.GetPanel<Panel_PlayerInfoSimple>().IsEffMask() && CFG.isEnableMaskEff == false) UI.GetPanel<Panel_PlayerInfoSimple>().SetEffMaskWork(false);

            PLAYER.CheckMaskEff(CFG.isEnableMaskEff);

            UI.GetPanel<Panel_PlayerInfoSimple>().SetActionEffMask(false);

            // Dungeon type 20 gets no auto-hunt button; when CurDungeonInfo is null, the button is
            // enabled.
            if (PLAYER.CurDungeonInfo != null && PLAYER.CurDungeonInfo.DungeonType == 20)
            {
                UI.GetPanel<Panel_PlayerInfoSimple>().SetActionAutoHunt(false);
            }
            else
            {
                UI.GetPanel<Panel_PlayerInfoSimple>().SetActionAutoHunt(true);
            }

            UI.GetPanel<Panel_Attack>().SetVisible(true, false);

            // In Dungeon mode CurDungeonInfo is read directly, so that mode requires it to be set.
            // The condition tracker appears only for types 6, 8, 14 and 19.
            if (PLAYER.DungeonModeInfo == PLAYER.DungeonMode.Dungeon)
            {
                if (PLAYER.CurDungeonInfo.DungeonType == 6 || PLAYER.CurDungeonInfo.DungeonType == 8 || PLAYER.CurDungeonInfo.DungeonType == 14 || PLAYER.CurDungeonInfo.DungeonType == 19)
                {
                    UI.GetPanel<Panel_DungeonConditionTrack>().SetVisible(true, false);
                }
            }

            // Every dungeon kind hides quests and the menu and turns battle mode on;
            // NormalBeginScene does the reverse outside camp PvP.
            UI.GetPanel<Panel_PlayerInfoSimple>().ShowQuest(false);
            UI.GetPanel<Panel_PlayerInfoSimple>().ShowMenu(false);
            UI.GetPanel<Panel_PlayerInfoSimple>().SetBattleMode(true);

            UI.GetPanel<Panel_Resources>().Invalidate();

            // Drops any touch left from before the scene change, so ProcessInput does not act on
            // it.
            PLAYER.isDirtyInput = false;
            PLAYER.input_target_actor = null;

            // Arena, Runfor and dungeon types 13, 20 and 21 call DisableJoystick(false) and hide
            // the minimap, and type 20 also hides the attack panel shown above. Example: type 21
            // lands here; type 6 takes the else branch with DisableJoystick(true) and the minimap
            // shown.
            if (PLAYER.DungeonModeInfo == PLAYER.DungeonMode.Arena ||
                PLAYER.DungeonModeInfo == PLAYER.DungeonMode.Runfor ||
                (PLAYER.CurDungeonInfo != null && PLAYER.CurDungeonInfo.DungeonType == 13) ||
                (PLAYER.CurDungeonInfo != null && PLAYER.CurDungeonInfo.DungeonType == 20) ||
                (PLAYER.CurDungeonInfo != null && PLAYER.CurDungeonInfo.DungeonType == 21))
            {
                PLAYER.DisableJoystick(false);
                UI.SetVisiblePanel<Panel_MiniMap>(false, false);

                if (PLAYER.CurDungeonInfo != null && PLAYER.CurDungeonInfo.DungeonType == 20)
                {
                    UI.GetPanel<Panel_Attack>().SetVisible(false, false);
                }
            }
            else
            {
                PLAYER.DisableJoystick(true);
                UI.SetVisiblePanel<Panel_MiniMap>(true, false);
            }

            // Same honor-battle indicator rule as in NormalBeginScene.
            if (Singleton<HonorBattleManager>.inst.InBattle)
            {
                UI.GetPanel<Panel_PlayerInfoSimple>().HonorBattle.gameObject.SetActive(true);
            }
            else
            {
                UI.GetPanel<Panel_PlayerInfoSimple>().HonorBattle.gameObject.SetActive(false);
            }

            // Family war overrides the earlier auto-hunt choice: auto-hunt is forced off with its
            // effect destroyed, and the mask button is shown. Audience members also get the HUD
            // hidden.
            if (FamilyBattleManager.inst.isInFamilyWar)
            {
                PLAYER.DisableAutoHuntMode();
                if (UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt()) 
                {
                    PLAYER.ResetAuto(false);
                    Actor.DestroyAutoHunt();
                }

                UI.GetPanel<Panel_PlayerInfoSimple>().SetActionAutoHunt(false);
                UI.GetPanel<Panel_PlayerInfoSimple>().SetActionEffMask(true);

                if (FamilyBattleManager.inst.IsAudience)
                {
                    UI.GetPanel<Panel_PlayerInfoSimple>().HideHud();
                }
            }

            // Map and character managers are notified only after all dungeon panels are set, but
            // before the wedding check below.
            Singleton<MapManager>.inst.OnEnterZone();
            Singleton<CharacterManager>.inst.OnEnterZone();

            // Compares the current zone with MapID from WeddingConfig row 1. On a match, the
            // wedding panel replaces the battle HUD and overrides the panel choices made above.
            if (Singleton<MapManager>.inst.zoneID == DataListManager.inst.GetData("WeddingConfig", 1).GetInt("MapID"))
            {
                // Here auto-hunt is cleared by setting the flag and destroying the effect object
                // directly, not through DisableAutoHuntMode.
                PLAYER.auto_hunt = false;
                if(Actor.Eff_AutoHunt != null)
                {
                    UnityEngine.Object.Destroy (Actor.Eff_AutoHunt);
                }

                WeddingManager.inst.GetCurrentWeddingStatus();

                UI.GetPanel<Panel_Wedding>().SetVisible(true, false);
                UI.GetPanel<Panel_MiniMap>().SetVisible(false, false);
                UI.GetPanel<Panel_Attack>().SetVisible(false, false);
                UI.GetPanel<Panel_Chat>().SetVisible(false, false);
                UI.GetPanel<Panel_PlayerInfoSimple>().ShowQuest(false);
                UI.GetPanel<Panel_PlayerInfoSimple>().ShowMenu(false);
                UI.GetPanel<Panel_PlayerInfoSimple>().SetActionAutoHunt(false);
                UI.GetPanel<Panel_PlayerInfoSimple>().HideHud();

                UI.GetPanel<Panel_PlayerInfoSimple>().worldBoss.gameObject.SetActive(false);
                UI.GetPanel<Panel_PlayerInfoSimple>().messageLine.gameObject.SetActive(false);
            }
        }
	}

    /// <summary>
    /// Open-world entry. It shows the player HUD outside battle mode, clears leftover dungeon and
    /// touch state, and reopens any screen the player is returning to (wonderland stage, arena,
    /// world boss result, election). It then lays out the HUD, attack panel and auto-hunt by map
    /// kind: camp PvP, town or field.
    /// </summary>
    public void NormalBeginScene()
    {
        UI.SetVisiblePanel<Panel_PlayerInfoSimple>(true, false);
        UI.GetPanel<Panel_PlayerInfoSimple>().notInvalidate_TargetHud();
        UI.GetPanel<Panel_PlayerInfoSimple>().SetBattleMode(false);

        if (UI.GetPanel<Panel_PlayerInfoSimple>().Action_IsShowTime()) UI.GetPanel<Panel_PlayerInfoSimple>().ActionToggleClick();

        UI.GetPanel<Panel_Resources>().Invalidate();
        UI.SetVisiblePanel<Panel_MiniMap>(true, false);

        PLAYER.isDirtyInput = false;
        PLAYER.input_target_actor = null;
        PLAYER.DungeonResMode = PLAYER.DungeonMode.None;

        // Releases the ServerBattle entry that OnPrimeUpdate starts for client-run dungeons.
        ServerBattle.ServerEntry.inst.Release();
        Singleton<MapManager>.inst.OnEnterZone();

        // Returning from wonderland reopens the stage panel on the processing entry. PageIndex
        // ends up as StageID - 1, so stage 3 shows page 2. The stage panel is then raised 3 above
        // its own UIPanel depth, over the map.
        if (PLAYER.IsFromWonder == true)
        {
            Panel_WonderLandMap panel_wonder = UI.GetPanel<Panel_WonderLandMap>();
            Panel_WonderLandStage stage_panel = UI.GetPanel<Panel_WonderLandStage>();
            stage_panel.PageIndex = UI.GetPanel<Panel_WonderLandMap>().curstage;
            stage_panel.SelectedIndex = PLAYER.ProcessingWLInfo.ID;
            stage_panel.PageIndex = PLAYER.ProcessingWLInfo.StageID - 1;
            stage_panel.CurDungeon = PLAYER.ProcessingWLInfo;
            UI.SetVisiblePanel<Panel_WonderLandStage>(true, false);

            stage_panel.SetDepth(stage_panel.GetComponent<UIPanel>().depth + 3);

            panel_wonder.SetVisible(true, false);
            panel_wonder.Invalidate();
        }

        // Requests the arena panel and clears the flag right after, so later entries do not reopen
        // it.
        if (PLAYER.IsFromArena == true)
        {
            NET.GAME_REQ.Request_OpenArenaPanel();
            PLAYER.IsFromArena = false;
        }

        if (PLAYER.teamBossResMsg != null) 
        {
            Singleton<GameManager>.inst.ShowWorldBossRes();
        }

        // One-shot like the arena case: OpenElection(1) runs, then the flag is cleared.
        if(PLAYER.IsFromRunFor == true)
        {
            CampManager.OpenElection(1);
            PLAYER.IsFromRunFor = false;
        }

        if (Singleton<HonorBattleManager>.inst.InBattle)
        {
            UI.GetPanel<Panel_PlayerInfoSimple>().HonorBattle.gameObject.SetActive(true);
        }
        else
        {
            UI.GetPanel<Panel_PlayerInfoSimple>().HonorBattle.gameObject.SetActive(false);
        }

        PLAYER.IsChallenageNPC = false;

        // IsFromArena was cleared above, so it is always false here. The joystick is disabled
        // unless the player came from wonderland or ShowDungeonMapID is non-zero.
        if (!PLAYER.IsFromArena && !PLAYER.IsFromWonder && PLAYER.ShowDungeonMapID == 0)
            PLAYER.DisableJoystick(true);

        Singleton<CharacterManager>.inst.OnEnterZone();
        PLAYER.IsInDungeon = false; 
        PLAYER.ResetPVEReward();
        PLAYER.ResetFamilyPartyReward();

        if (UI.GetPanel<Panel_PlayerInfoSimple>().IsEffMask() && CFG.isEnableMaskEff == false) UI.GetPanel<Panel_PlayerInfoSimple>().SetEffMaskWork(false);

        PLAYER.CheckMaskEff(CFG.isEnableMaskEff);

        Panel_PlayerInfoSimple panel_player = UI.GetPanel<Panel_PlayerInfoSimple>();

        // World boss, goddess pool and bonus treasure each recheck their own visibility for the
        // new zone.
        Singleton<GameManager>.inst.CheckShowWorldBoss();
        GoddessPool.CheckVisible();
        BonusTreasure.CheckVisible();

        // Camp PvP maps turn auto-hunt off and show the battle HUD with the attack panel and no
        // function menu. Inside PVPExpManager's map, the package and auto-hunt buttons return and
        // the mask button is hidden; elsewhere the reverse holds.
        if (Singleton<MapManager>.inst.PVPType == PVPType.CAMP)
        {
            PLAYER.DisableAutoHuntMode();
            if (UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt())
            {
                PLAYER.ResetAuto(false);
                Actor.DestroyAutoHunt();
            }

            panel_player.ShowQuest(false);
            panel_player.SetBattleMode(true);
            panel_player.EnableFunctionMenu(false);
            UI.GetPanel<Panel_Attack>().SetVisible(true, false);

            if (PVPExpManager.Inst.IsInMap() == true)
            {
                panel_player.SetPackageEnable(true);
                panel_player.SetActionAutoHunt(true);
                panel_player.SetActionEffMask(false);
            }
            else
            {
                panel_player.SetActionAutoHunt(false);
                panel_player.SetActionEffMask(true);
            }    
        }
        else
        {
            // Towns forbid auto-hunt and hide the attack panel and both action buttons. Other
            // field maps show auto-hunt and attack but not the mask button.
            if (Singleton<MapManager>.inst.IsTown())
            {
                PLAYER.DisableAutoHuntMode();
                if (UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt())
                {
                    PLAYER.ResetAuto(false);
                    Actor.DestroyAutoHunt();
                }

                panel_player.SetActionAutoHunt(false);
                panel_player.SetActionEffMask(false);
                UI.GetPanel<Panel_Attack>().SetVisible(false, false);
            }
            else
            {
                panel_player.SetActionAutoHunt(true);
                UI.GetPanel<Panel_Attack>().SetVisible(true, false);

                panel_player.SetActionEffMask(false);
            }

            // Both non-camp cases end with quests and the function menu shown and battle mode off.
            panel_player.ShowQuest(true);
            panel_player.SetBattleMode(false);
            panel_player.EnableFunctionMenu(true);
        }

        // Clears family dungeon battle info and the family score loading flag on every open-world
        // entry, then initialises the welfare part of the action area.
        FamilyDungeonManager.Inst.ResetBattleInfo();
        FamilyBattleManager.inst.isScoreLoading = false;
        panel_player.action.InitWelfare();
    }

	/// <summary>
	/// Runs once, on the first enabled tick after BeginScene, right after the cameras are turned
	/// back on. Characters first get one zero-length update.
	/// </summary>
	protected override void OnPrimeUpdate()
	{
		Singleton<CharacterManager>.inst.OnProcess(0.0f);

        if (PLAYER.IsInDungeonMode())
        {
            // Client-run dungeons start ServerBattle.ServerEntry with the "Zone" data row of the
            // current zoneID and add the player's actor; Process updates that entry every tick.
            if (PLAYER.IsDungeonOnClient)
            {
                ServerBattle.ServerEntry.inst.Start(DataListManager.inst.GetData("Zone", Singleton<MapManager>.inst.zoneID));
                ServerBattle.ServerEntry.inst.AddActor(PLAYER.CurrentActor);
            }
            else
            {
                // 던전안에서 전투가 시작하면 입장시 진입했던 몬스터가 클라이언트에서 제거되서 다시 불러들여온다.
                // 서버에서 몬스터 리프레쉬 패킷을 보냄.
                NET.GAME_REQ.Request_RefreshMonster(PLAYER.DungeonUid, 1);                
            }
        }
        else
        {
            // Outside dungeons every listed entry is flagged Changed, so each EventType used here
            // must exist in EventDic.
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.DungeonUpdate].Changed = true;

            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Card].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Gold].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Level].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Welfare7Day].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.WelfareSign].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.WelfareLevel].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.WelfareOnLine].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Christmas7Day].Changed = true;

            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.ChristmasExchange].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.ChristmasMount].Changed = true;

            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.VIPChanage].Changed = true;

            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Gift1].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Gift2].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Gift3].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Gift4].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Gift5].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Gift6].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Gift7].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Gift8].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Gift9].Changed = true;

            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Recharge].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Shop].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Diamond].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Mount].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.FamilyDungeonRefresh].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Apply].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.FaceBookShare].Changed = true;
        }

        // Pet death, team info, family and discount checks are queued in this order for every zone
        // entry, not run immediately.
        UI.DelayReflushUIMsg reflush_msg = new UI.DelayReflushUIMsg(UI.DelayType.CHECK_PET_DIE, null);
        UI.DelayReflushQue.Enqueue(reflush_msg);

        UI.DelayReflushUIMsg reflush_msg2 = new UI.DelayReflushUIMsg(UI.DelayType.CHECK_TEAMINFO, null);
        UI.DelayReflushQue.Enqueue(reflush_msg2);

        UI.DelayReflushUIMsg reflush_msg3 = new UI.DelayReflushUIMsg(UI.DelayType.CHECK_FAMILY, null);
        UI.DelayReflushQue.Enqueue(reflush_msg3);

        UI.DelayReflushUIMsg reflush_msg4 = new UI.DelayReflushUIMsg(UI.DelayType.CHECK_DISCOUNT, null);
        UI.DelayReflushQue.Enqueue(reflush_msg4);

        Panel_PlayerInfoSimple panel_player = UI.GetPanel<Panel_PlayerInfoSimple>();
        panel_player.PassNow.UpdateInfo();

        // Family battle data is loaded here, before the FamilyBattleManager.Update calls in
        // Process, and the pending move point is reset.
        FamilyBattleManager.inst.InitFromXML();

        NET.GAME_REQ.ResetMovePoint();
	}

	/// <summary>
	/// Per-frame work after OnPrimeUpdate. Hunters skip network request processing and touch input,
	/// while characters, UI, the ServerBattle entry and timers are updated in every case.
	/// </summary>
	protected override void Process(float deltaTime)
	{
        if (Singleton<HunterManager>.inst.IsHunter == false)
        {
            NET.GAME_REQ.Process(deltaTime);
            ProcessInput();
        }

		Singleton<CharacterManager>.inst.OnProcess(deltaTime);
        UI.Process();

        ServerBattle.ServerEntry.inst.Update(deltaTime);

		Singleton<RefreshTimer>.inst.AutoRecoverPhy ();

        PLAYER.CheckRefreshNewWelfare();
        PLAYER.CheckChangedGiftMountStatus();

        LuckDraw.Inst.CheckEnable();
        PLAYER.ProcessLogChannelQue();

        PLAYER.CheckZeroOclock();

        FamilyBattleManager.inst.Update();
    }

    /// <summary>
    /// Popups close first. The quit panel toggles only when SendExit returns false.
    /// </summary>
    protected override void OnInputBack()
    {
        UI.ClosePopupAll();

        // 안드로이드에서는 SDK에 맡긴다.
        bool send_ui = Singleton<SDKUtil>.inst.SendExit();
        if (!send_ui)
        {
            UI.TogglePanel<Panel_Quit>();
        }
    }

	/// <summary>
	/// Notifies characters, JJCManager and UI of the exit. When the next scene is Login or
	/// SelectCharacter, welfare and sign state and the chat panel are also dropped; other scene
	/// changes keep them.
	/// </summary>
	protected override void EndScene()
	{
		Singleton<CharacterManager>.inst.OnLeaveZone();
        Singleton<JJCManager>.inst.OnEndScene();
		UI.OnEndScene();

        if (Singleton<GameManager>.inst.NextScene == "Login" || Singleton<GameManager>.inst.NextScene == "SelectCharacter")
        {
            PLAYER.curWelfareOnline = null;
            PLAYER.curWelfareLevel = null;
            PLAYER.curWelfare = null;
            PLAYER.curSign = null;

            UI.RemoveChatPanel();
        }

        Singleton<GuideManager>.inst.Begin = false;
    }

    private void RecoveryCameraEventLayer()
    {
        UICamera.list[0].eventReceiverMask = LayerMask.NameToLayer("Everything");
        UICamera.list[1].eventReceiverMask = LayerMask.NameToLayer("Everything");
    }

    /// <summary>
    /// Consumes the touch state on PLAYER (isDirtyInput, input_target_actor, input_point,
    /// input_isUp, TouchHoldTime). Releasing on another actor triggers, collects or targets it;
    /// releasing on ground walks there; holding past the ShowJoystick time shows the joystick
    /// unless a warp takes over. Early returns leave isDirtyInput set, so the same input is
    /// processed again next frame; the SendTriggerWrap path clears it itself.
    /// </summary>
    void ProcessInput()
    {
		if(PLAYER.isDirtyInput)
		{
            // While PlaySkillStatus is not -1, the input stays pending and is retried each frame
            // until it returns to -1.
            if (PLAYER.CurrentActor.Info.PlaySkillStatus != -1)
            {
                return;
            }

			Actor target_actor=PLAYER.input_target_actor;
			Vector3 mouse_ray_point=PLAYER.input_point;

			if(target_actor!=null && target_actor != PLAYER.CurrentActor && !PLAYER.CurrentActor.isSkillStand)
			{
				// On release, trigger and collect run only when m_is_playingskill is not 3, but
				// the targeting steps below run either way.
				if(PLAYER.input_isUp)
				{					
                    if (PLAYER.CurrentActor.m_is_playingskill != 3)
                    {
                        // World boss triggers are sent with no level check.
                        if (target_actor.Info.IsTrigger)
                        {
                            if (target_actor.Info.IsWorldBoss)
                            {
                                NET.GAME_REQ.Request_Trigger(target_actor.Info.id);
                            }
                            else 
                            {
                                // A lower-level player tapping a warp gets the level message at
                                // most once per SendTriggerDelta, and both paths return before
                                // targeting. Example: delta 2, last send 10.0; a tap at 11.0
                                // returns silently, while a tap at 12.5 shows the message and
                                // stores 12.5.
                                if (PLAYER.CurrentActorInfo.level < target_actor.Info.level && target_actor.isTriggerWarp)
                                {
                                    if (Time.time - PLAYER.LastSendTrigger < PLAYER.SendTriggerDelta)
                                    {
                                        return;
                                    }
                                    else
                                    {
                                        UI.FloatingBox(string.Format(TEXT.MESSAGE("MapLevelLimit1"), target_actor.Info.level));
                                        PLAYER.LastSendTrigger = Time.time;
                                        return;
                                    }
                                }
                                else
                                {
                                    NET.GAME_REQ.Request_Trigger(target_actor.Info.id);
                                }
                            }
                        }

                        // Observers get no collect request here, only DisableJoystick().
                        if (target_actor.Info.IsGoods)
                        {
                            // 감찰사의 경우 player.cs의 SendCollect()에서 막아버린다
                            if (PLAYER.CurrentActorInfo.IsObserver == false)
                            {
                                if (QuestManager.campBuildQuest != null) //. 축복, 가호, 반주 채집오브젝트에 대한 처리.. (보급수송은 서버에서 처리.)
                                {
                                    string[] taskInfo = QuestManager.campBuildQuest.data.GetString("Guide").Split(':');

                                    // Before the camp build quest is complete, JiaChi goods are
                                    // refused and other goods collected. Afterwards BanZhuan goods
                                    // are refused, JiaChi needs BlessingCount above 0, and the
                                    // rest are collected. Example: complete quest, BlessingCount
                                    // 0, JiaChi goods gives CampBuildBlessCntNotEnough.
                                    if (QuestManager.campBuildQuest.IsComplete == false)
                                    {
                                        if (target_actor.GoodsData.Name.Contains(DEF_PVP.JiaChi))
                                        {
                                            UI.FloatingBox(TEXT.MESSAGE("CampBuildOrderError"));
                                        }
                                        else
                                        {
                                            NET.GAME_REQ.Request_Collect(target_actor.Info.id);
                                        }
                                    }
                                    else
                                    {
                                        if (target_actor.GoodsData.Name.Contains(DEF_PVP.BanZhuan))
                                        {
                                            UI.FloatingBox(TEXT.MESSAGE("CampBuildNotCommit"));
                                        }
                                        else if (target_actor.GoodsData.Name.Contains(DEF_PVP.JiaChi) 
                                            && CampManager.BlessingCount <= 0)
                                        {
                                            UI.FloatingBox(TEXT.MESSAGE("CampBuildBlessCntNotEnough"));
                                        }
                                        else
                                        {
                                            NET.GAME_REQ.Request_Collect(target_actor.Info.id);
                                        }
                                    }
                                }
                                else
                                {
                                    NET.GAME_REQ.Request_Collect(target_actor.Info.id);
                                }
                            }
                            else
                            {
                                PLAYER.DisableJoystick();
                            }
                        }
                   	}

                    // Every release on another actor that reaches here hides the move marker,
                    // stores it as last selected, targets it and disables the joystick.
                    if (indicator != null)
                    {
                        indicator.SetActive(false);
                    }

                    PLAYER.lastSelectedActor = target_actor;
                    PLAYER.CurrentActor.SetTarget(target_actor.Info);

                    PLAYER.DisableJoystick(true);
				}
				else
				{
					// Still held: past the ShowJoystick time, a warp under the player takes
					// precedence over showing the joystick.
					float show_joystick_time = PLAYER.GameConfig.Get("ShowJoystick").GetFloat("time");
					if (PLAYER.TouchHoldTime > show_joystick_time)
					{
                        if (CheckEnterTriggerWrap() == false)
                        {
                            PLAYER.EnableJoystick();
                        }
					}
				}
			}
			else if(target_actor==null && (bool)PLAYER.CurrentActor)
			{
                // Ground branch, entered only when no actor was hit and CurrentActor passes
                // Unity's bool check (it exists and is not destroyed).
                float show_joystick_time = PLAYER.GameConfig.Get("ShowJoystick").GetFloat("time");
				if(PLAYER.input_isUp)
				{
                    // A pending warp request swallows the release: input is cleared and the
                    // joystick disabled without moving.
                    if (PLAYER.SendTriggerWrap == true)
                    {
                        PLAYER.isDirtyInput = false;
                        PLAYER.DisableJoystick(true);
                        return;
                    }

					// A release counts as a tap if the hold was shorter than the ShowJoystick time
					// or the joystick never moved. Example: time 0.3, held 0.5 without moving is a
					// tap; held 0.5 with movement fades the joystick out.
					if (PLAYER.TouchHoldTime < show_joystick_time || PLAYER.JoystickTouchMoved == false)
					{
                        // A walkable tap disables the joystick. It moves only outside limit areas,
                        // with the job-change view camera off, not in skill stand and no current
                        // skill playing.
                        if (Singleton<MapManager>.inst.IsWalkable(mouse_ray_point))
                        {
                            PLAYER.DisableJoystick(true);

                            if (!Singleton<MapManager>.inst.IsInLimitArea(mouse_ray_point) && JobChangingManager.isViewCameraEnabled == false && !PLAYER.CurrentActor.isSkillStand && !PLAYER.CurSkill.isPlaying)
                            {
                                NormalTouchEvent(mouse_ray_point);
                            }
                        }
                        else
                        {
                            // On an unwalkable tap, a stationary touch hides the joystick after
                            // the DelayDisappear time, while a moved touch fades it out.
                            if (PLAYER.JoystickTouchMoved == false)
                            {
                                PLAYER.Joystick.StartCoroutine(DisableJoystickDelay());
                            }
                            else
                            {
                                PLAYER.DisableJoystickFadeOut();
                            }
                        }
					}
					else
					{
                        PLAYER.DisableJoystickFadeOut();
					}
				}
				else // !PLAYER.input_isUp
				{	
					if (PLAYER.TouchHoldTime > show_joystick_time)
					{
                        if (CheckEnterTriggerWrap() == false) 
                        {
                            PLAYER.EnableJoystick();
                        }
					}
				}
			}

			// Reached only by paths that did not return early.
			PLAYER.isDirtyInput=false;
		}
    }

    /// <summary>
    /// Started on PLAYER.Joystick because IFrameWork is not a MonoBehaviour and cannot run
    /// coroutines itself.
    /// </summary>
    IEnumerator DisableJoystickDelay()
    {
        float delayTime = PLAYER.GameConfig.Get("DelayDisappear").GetFloat("time");
        yield return new WaitForSeconds(delayTime);

        PLAYER.DisableJoystick();
    }

    /// <summary>
    /// Returns true when a warp owns the input: a request is pending, a new request was just sent,
    /// or the warp found is inactive. Returns false when no warp is found or the level or throttle
    /// check blocks it, and callers then show the joystick.
    /// </summary>
    private bool CheckEnterTriggerWrap()
    {
        if (PLAYER.SendTriggerWrap == true)
        {
            return true;
        }

        // Probes for a warp 10 units above the player's position.
        Actor WarpActor = PLAYER.CheckOnTriggerWarp(PLAYER.CurrentActor.transform.position + new Vector3(0, 10, 0));
        if (WarpActor != null)
        {
            // 일반워프
            if (!WarpActor.isTriggerDungeon)
            {
                if (WarpActor.gameObject.activeSelf)
                {
                    // Normal warps need the player's level to be at least the warp's. The
                    // low-level message shares LastSendTrigger and its throttle with ProcessInput.
                    if (PLAYER.CurrentActorInfo.level < WarpActor.Info.level)
                    {
                        if (Time.time - PLAYER.LastSendTrigger < PLAYER.SendTriggerDelta)
                        {
                            return false;
                        }
                        else
                        {
                            UI.FloatingBox(string.Format(TEXT.MESSAGE("MapLevelLimit1"), WarpActor.Info.level));
                            PLAYER.LastSendTrigger = Time.time;
                            return false;
                        }
                    }
                    else
                    {
                        PLAYER.CurrentActor.ChangeToIdle();
                        
                        PLAYER.DisableJoystick(true);

                        NET.GAME_REQ.Request_Trigger(WarpActor.Info.id);
                        // Normal warps set SendTriggerWrap, which blocks later warp checks and
                        // ground taps. Dungeon warps only stamp LastSendTrigger, so they can
                        // resend after SendTriggerDelta.
                        PLAYER.SendTriggerWrap = true;
                    }
                }
            }
            // 던전워프
            else if (WarpActor.gameObject.activeSelf)
            {
                if (Time.time - PLAYER.LastSendTrigger < PLAYER.SendTriggerDelta)
                {
                    return false;
                }

                PLAYER.CurrentActor.ChangeToIdle();

                PLAYER.DisableJoystick(true);

                NET.GAME_REQ.Request_Trigger(WarpActor.Info.id);
                PLAYER.LastSendTrigger = Time.time;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// The first call only creates the marker from Effect/indication; later calls re-show it,
    /// restart its ZooTimeEvent and drop any current target. The move request and
    /// IsFindPathInClient are skipped while NOTMOVE is active, but the marker is still placed at
    /// the point.
    /// </summary>
    private void NormalTouchEvent(Vector3 input_point)
    {
        if (indicator == null)
        {
            indicator = UnityEngine.Object.Instantiate(Singleton<ResManager>.inst.ResLoad("Effect/indication", typeof(GameObject))) as GameObject;
            timeEvent = indicator.GetComponent<ZooTimeEvent>();
        }
        else
        {
            indicator.SetActive(true);
            timeEvent.Init();

            // 캐릭터가 길찾기 이동했다면 타겟을 꺼줌.
            if (PLAYER.CurrentActor.TargetActor != null)
            {
                PLAYER.CurrentActor.SetTarget(null);
                PLAYER.lastSelectedActor = null;
            }

            UI.GetPanel<Panel_PlayerInfoSimple>().notInvalidate_TargetHud();
        }

        if (!PLAYER.CurrentActorInfo.ControlAction[Actor_Info.ControlType.NOTMOVE].Active)
        {
            NET.GAME_REQ.Move(input_point);
            PLAYER.IsFindPathInClient = true;
        }

        indicator.transform.position = input_point;
    }
}
