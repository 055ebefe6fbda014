/*
 * Gathers player-side helpers in one static class: lookups over the player's inventories, pets,
 * skills, currencies and dungeon tables, on/off control of the virtual joystick, and a queue that
 * logs the chat client in and out of its voice channels one step at a time. The chat flow runs
 * LogChatSystem, which enqueues ChannelMsg entries into LogChannelQue. ProcessLogChannelQue
 * dequeues one entry only while LogChannelStateInfo is Done. UpdateLogChannelQue marks the state
 * Processing and calls the SDK, and every SDK callback funnels into ChangeChannelCB, which sets
 * Done again or retries. DisableJoystick and EnableJoystick share the auto_hunt flag, so auto-hunt
 * is restored or stopped around joystick use.
 */
using UnityEngine;
using Share;
using Util;
using System;
using System.Linq;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;

public static partial class PLAYER {



    #region Inventory

	#region Card

	/// <summary>
	/// Searches the visible inventory first, then the hidden one, and returns the first card whose
	/// type id matches; with several copies of one type, which copy comes back depends on
	/// dictionary enumeration order.
	/// </summary>
	public static CardInfo GetCardByID(int id)
	{
		foreach (var item in inven)
			if (item.Value.type_id == id)
				return item.Value;

		foreach (var item in invenInvisible)
			if (item.Value.type_id == id)
				return item.Value;

		return null;
	}

	/// <summary>
	/// Looks up by the unique id key, so unlike GetCardByID this is a direct dictionary hit with no
	/// scan.
	/// </summary>
	public static CardInfo GetCardByUID(ulong uid)
	{
		if (inven.ContainsKey(uid))
			return inven[uid];
		
		if (invenInvisible.ContainsKey(uid))
			return invenInvisible[uid];
		

		return null;
	}

	/// <summary>
	/// One index covers both inventories. Indexes at or past inven.Count reach the hidden inventory
	/// at index minus inven.Count. Order follows Dictionary enumeration.
	/// </summary>
	public static CardInfo GetCardByIndex(int index)
	{
		// ElementAt walks the value collection, so each call costs time proportional to the index.
		if (index >= 0 && index < inven.Count)
			return inven.Values.ElementAt(index);
		
		if (index >= inven.Count && index - inven.Count < invenInvisible.Count)
			return invenInvisible.Values.ElementAt(index - inven.Count);
		

		return null;
	}

	/// <summary>
	/// Only the visible inventory is reachable; indexes that GetCardByIndex would map into the
	/// hidden inventory return null here.
	/// </summary>
	public static CardInfo GetVisibleCardByIndex(int index)
	{
		if (index >= 0 && index < inven.Count)
			return inven.Values.ElementAt(index);

		return null;
	}

	/// <summary>
	/// An equip_index of -1 counts as not equipped; an out-of-range index yields no card and
	/// therefore false.
	/// </summary>
	public static bool IsEquipped_ByIndex(int index)
	{
		bool isEquip = false;
		CardInfo card = GetCardByIndex(index);

		if (card != null)
			isEquip = (card.equip_index != -1);

		return isEquip;
	}
	#endregion


	#region EQUIP

	public static int[] GetCharacterEquipInfo()
	{
		// Callers read this array by position, so the order of these ten fields must stay fixed.
		int[] equipInfo = new int[10]{CurrentActorInfo.hairId,
								      CurrentActorInfo.hairColorId,
								      CurrentActorInfo.eyeId, 
						              CurrentActorInfo.weaponBL, 
							   		  CurrentActorInfo.weaponBR,
									  CurrentActorInfo.headTopId,
							   	      CurrentActorInfo.headMiddleId,
							   	      CurrentActorInfo.headBottomId,
							   		  CurrentActorInfo.mountId,
							   		  CurrentActorInfo.rootId};

		return equipInfo;
	}

	#endregion

	#region Pet

	/// <summary>
	/// Returns the uid of the first pet with IsEquip equal to 1, or 0 when none matches.
	/// </summary>
	public static ulong GetEquipPet_uid()
	{
		foreach (PetInfo info in m_petInfo_list)
		{
			if (info.IsEquip == 1)
				return info.Pet_uid;
		}
		return 0;
	}

	/// <summary>
	/// Returns -1 when no pet of that type is in the list.
	/// </summary>
	public static int GetPetInstanceID(int type_id)
	{
		foreach (PetInfo info in m_petInfo_list)
		{
			if (info.Type_id == type_id)
				return info.Instance_id;
		}
		return -1;
	}
	#endregion

	public static SkillInfo GetSkillInfoByID(int id)
	{

			// Only the basic skill table is consulted; ids outside it yield null.
			if (mBasicSkills.ContainsKey(id))
				return mBasicSkills[id];
		
		return null;
	}

	#endregion

	#region virtualJoystick
	
	public static PlayerJoystick PlayersJoystick {
		get {
			// The component is cached in a static field; Unity's overloaded null check makes a
			// destroyed object compare equal to null, so the lookup reruns after a scene change.
			// If no object named VirtualJoystick exists, Find returns null and the transform
			// access throws.
			if (mJoystickScript == null) mJoystickScript = GameObject.Find("VirtualJoystick").transform.GetComponent<PlayerJoystick>();
			return mJoystickScript;
		}
	}

	public static bool IsUsingJoystick
	{
		get 
		{
			// Stricter than UsingJoystick: the joystick also has to be in any fade mode other than
			// FADEOUT.
			return Joystick.enable && JoystickFade.Mode != JoystickFadeInOut.FADEOUT;
		}
	}

	public static bool UsingJoystick
	{
		get {return Joystick.enable;}
	}

	public static EasyJoystick Joystick
	{
		get 
		{
			// Same lazy caching as PlayersJoystick, but it resolves the ActorJoystick child's
			// EasyJoystick component.
			if (mJoystick == null) 
				mJoystick = GameObject.Find("VirtualJoystick").transform.FindChild("ActorJoystick").GetComponent<EasyJoystick>();
			
			return mJoystick;
		}
	}

	public static JoystickFadeInOut JoystickFade
	{
		get
		{
			if (mJoystickFade == null)
				mJoystickFade = Joystick.GetComponent<JoystickFadeInOut>();

			return mJoystickFade;
		}
	}

	public static void DisableJoystickFadeOut()
	{
		// Reads the cached field directly and fills it from Joystick on first use, so calling this
		// before JoystickFade has ever been touched still works.
		if (mJoystickFade == null)
			mJoystickFade = Joystick.GetComponent<JoystickFadeInOut>();
		
		mJoystickFade.Mode = JoystickFadeInOut.FADEOUT;
	}

	public static void DisableJoystick(bool showFadeJoy = true)
	{
		// Dropping the tracked touch index stops the actor's input from treating the current
		// finger as a joystick touch.
		if (CurrentActor != null)
			CurrentActor.Input.UsefulTouchIndex = -1;

		// Axis, touch position and hold time are all zeroed, so no leftover direction is applied
		// on the next frame.
		Joystick.enable = false;
		TouchHoldTime = 0;
		Joystick.JoystickAxis = Vector2.zero;
		Joystick.JoystickTouch = Vector2.zero;
		Joystick.virtualJoystick = false;
		JoystickTouchMoved = false;
		Joystick.areaColor.a = 0.0f;
		
		if (mJoystickFade == null)
			mJoystickFade = Joystick.GetComponent<JoystickFadeInOut>();
		mJoystickFade.Mode = JoystickFadeInOut.FADEOUT;

		// Outgoing move messages are stopped and the local move queue is emptied, so moves
		// buffered during the drag are not replayed after release.
		NET.GAME_REQ.StopSendMoveMsg();
		LocalMoveQueue.Clear();

		// Records whether the info panel was auto-hunting when the joystick was released;
		// EnableJoystick reads this flag to stop auto-hunt on the next press.
		if(UI.GetPanelExist<Panel_PlayerInfoSimple>() && UI.GetPanel<Panel_PlayerInfoSimple>().IsVisible())
		{
			if(UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt())
				auto_hunt = true;
			else
				auto_hunt = false;			
		}

		Panel_Joystick panelJoystick = UI.GetPanel<Panel_Joystick>();

		// showFadeJoy decides whether the faded joystick panel stays on screen and enabled, or is
		// hidden and disabled.
		if (showFadeJoy)
		{
			panelJoystick.SetVisible(true);
			panelJoystick.Enable = true;
		}
		else
		{
			panelJoystick.SetVisible(false);
			panelJoystick.Enable = false;
		}
	}

	public static void EnableJoystick()
	{
		// auto_hunt is only read here, not cleared, so it stays true until the next
		// DisableJoystick or ResetAuto.
		if (auto_hunt)
			UI.GetPanel<Panel_PlayerInfoSimple>().SetAutoHuntWork(false);

		Joystick.enable = true;
		Joystick.virtualJoystick = true;

		// Taking manual control clears the PVP-end flag and puts both battle-assist state paths
		// back to None.
		Singleton<MapManager>.inst.StartToPVPEnd = false;
		BattleAssistManager.inst.SetCurState(BattleAssistManager.State.None);
		BattleAssistManager.inst.NormalSetState(BattleAssistManager.State.None);
		
		if (mJoystickFade == null) mJoystickFade = Joystick.GetComponent<JoystickFadeInOut>();
		mJoystickFade.Mode = JoystickFadeInOut.FADEIN;
		
		if (curQuestInfo != null) curQuestInfo.Pressed = false;

		Panel_Joystick panelJoystick = UI.GetPanel<Panel_Joystick>();
		// The standalone joystick panel is hidden while the live joystick is fading in, which is
		// the reverse of DisableJoystick with showFadeJoy true.
		panelJoystick.SetVisible(false);
	}

	public static Actor CheckOnTriggerWarp(Vector3 pos){

		// The search is centred on the current actor's position with a 0.5 radius.
		return Singleton<CharacterManager>.inst.GetNearestTriggerWarpInRange(CurrentActor.Pos, 0.5f);
	}
    #endregion

    #region Data field
    public static DataProperty.DataList GameConfig
    {
        get
        {
            // Loaded from the data list manager once and then served from the static cache.
            if (mGameConfig == null)
                mGameConfig = DataProperty.DataListManager.inst.GetDataList("GameConfig");

            return mGameConfig;
        }
    }
    #endregion

    #region prooerty field
    public static int Channel { get; set; }
    public static int DungeonUid { get; set; }
    public static int TotalChannel { get; set; }
    #endregion

    internal static IItems GetMaterial(int p)
    {
        // Only the visible inventory is searched.
        CardInfo result = inven.Values.Where(item => item.type_id == p).FirstOrDefault();

        if (result != null) { return result; }

        // When nothing matches, a fresh CardInfo built from 0 and the type id is returned with
        // pileNum 0, so callers always get an object that reports zero held; this object is not
        // added to the inventory.
        CardInfo newcard = new CardInfo(0, p);
        newcard.pileNum = 0;
        result = newcard;
        return result;
    }

    internal static IGoods GetGoods(int p)
    {
        // Same lookup and zero-count fallback as GetMaterial, exposed through the goods interface.
        CardInfo result = inven.Values.Where(item => item.type_id == p).FirstOrDefault();

        if (result != null) { return result; }

        CardInfo newcard = new CardInfo(0, p);
        newcard.pileNum = 0;
        result = newcard;
        return result;
    }

    public static float Discount
    {
        get
        {
            // Reads row 1 of the Discount table on every access; the value is not cached.
            return DataProperty.DataListManager.inst.GetData("Discount", 1).GetFloat("Discount");
        }
    }

    #region world
    public static void EnterWorld_After()
    {
    }

    public static void EnterMap_After()
    {

    }

    public static void EnterMap_AfterOnce()
    {
        // The static done flag separates the first map entry from later ones: the first fetches
        // the friends red dot and logs into every channel via the All path, and later entries only
        // queue the map channel.
        if (done)
        {
            LogChatSystem(DEF_CHAT.Type.Map);
        }
        else
        {
            Friends.GetRedDot();
            LogChatSystem(DEF_CHAT.Type.All);
            done = true;
        }
    }

    public static void ResetAuto(bool enableCommit = false)
    {
        // Clears the joystick-tracked auto-hunt flag and sets quest auto-commit from the argument,
        // which is false by default.
        auto_hunt = false;

        AutoCommitQuest = enableCommit;

        if (UI.GetPanelExist<Panel_PlayerInfoSimple>() && UI.GetPanel<Panel_PlayerInfoSimple>().IsVisible())
            UI.GetPanel<Panel_PlayerInfoSimple>().SetAutoHuntWork(false);
    }

    public static void DisableAutoHuntMode()
    {
        auto_hunt_mode = false;
        Singleton<GameManager>.inst.StopAutoHuntTimer();
    }
    #endregion

    #region chat

    #region define
    /// <summary>
    /// Holds the last message sent to UpdateLogChannelQue so a failed login can be retried with the
    /// same channel parameter.
    /// </summary>
    private static ChannelMsg sRetryChannelMsg;

    //日志频道队列处理
    public static void ProcessLogChannelQue()
    {
        // Nothing is processed before login. After that, a message is taken only in the Done
        // state, so Processing waits for a callback, and Error stalls the queue until something
        // sets the state again.
        if (LogChannelStateInfo == LogChannelState.NotLogin)
            return;

        if (LogChannelStateInfo == LogChannelState.Done && LogChannelQue.Count > 0)
        {
            // At most one message is handled per call; the next waits until the SDK callback has
            // moved the state back to Done.
            ChannelMsg msg = LogChannelQue.Dequeue();
            UpdateLogChannelQue(msg);
            return;
        }
    }

    static void ChangeChannelCB(ImThirdLoginResp account = null, YunvaIM.ImChannelLoginResp all = null, YunvaIM.ImChannelMotifyResp single = null, ChannelType type = PLAYER.ChannelType.AllIn)
    {
        int ret = -1;
        string msg = string.Empty;

        // The first non-null response decides the result; if all three are null, ret stays -1 and
        // the failure path runs.
        if (account != null)
        {
            ret = account.result;
            msg = account.msg;
        }
        else if (all != null)
        {
            ret = all.result;
            msg = all.msg;
        }
        else if (single != null)
        {
            ret = single.result;
            msg = single.msg;
        }

        if (ret == 0)
        {
            ChatReLogin = 0;
            YunvaIM.YunvaGlobal.netState = YunvaIM.YvNet.YvNetConnect;

            // An account-login success leaves the state at Processing, so the queue keeps waiting
            // for the channel-login callback that follows.
            if (account != null)
            {
                Debug.Log("Account login Done");
            }
            else if (all != null)
            {
                AllLoginDone = true;
                Debug.Log("Allin CB Done");
                LogChannelStateInfo = LogChannelState.Done;
            }
            else
            {
                Debug.Log("ChangeChannelCB Done");
                LogChannelStateInfo = LogChannelState.Done;
            }
        }
        else
        {
            Debug.Log("ChangeChannelCB Failed");
            ChatReLogin++;
            Debug.Log("用户登录失败，失败信息：" + msg);
            YunvaIM.YunvaGlobal.netState = YunvaIM.YvNet.YvNetDisconnect;

            //登录失败重试登陆
            if (ChatReLogin < MaxTryLogin)
            {
                ChannelMsg channelMsg = new ChannelMsg(type);
                // The parameter is reused only when the stored message is for the same channel
                // type, because a channel login needs the parameter it was first sent with.
                if (sRetryChannelMsg != null && sRetryChannelMsg.Type == type)
                    channelMsg.Param = sRetryChannelMsg.Param;
                UpdateLogChannelQue(channelMsg);
            }
            else
            {
                Debug.LogError("Chat Login Failed");
                ChatReLogin = 0;
                LogChannelStateInfo = LogChannelState.Error;
            }
        }
    }

    public static void CampLoginCB(YunvaIM.ImChannelMotifyResp param)
    {
        // Each wrapper binds its ChannelType so that ChangeChannelCB knows which operation to
        // repeat on failure.
        ChangeChannelCB(null, null, param, ChannelType.CampIn);
    }

    public static void TeamLoginCB(YunvaIM.ImChannelMotifyResp param)
    {
        ChangeChannelCB(null, null, param, ChannelType.TeamIn);
    }

    public static void FamilyLoginCB(YunvaIM.ImChannelMotifyResp param)
    {
        ChangeChannelCB(null, null, param, ChannelType.FamilyIn);
    }

    public static void MapLoginCB(YunvaIM.ImChannelMotifyResp param)
    {
        ChangeChannelCB(null, null, param, ChannelType.MapIn);
    }

    public static void CampLogoutCB(YunvaIM.ImChannelMotifyResp param)
    {
        ChangeChannelCB(null, null, param, ChannelType.CampOut);
    }

    public static void TeamLogoutCB(YunvaIM.ImChannelMotifyResp param)
    {
        ChangeChannelCB(null, null, param, ChannelType.TeamOut);
    }

    public static void FamilyLogoutCB(YunvaIM.ImChannelMotifyResp param)
    {
        ChangeChannelCB(null, null, param, ChannelType.FamilyOut);
    }

    public static void MapLogoutCB(YunvaIM.ImChannelMotifyResp param)
    {
        ChangeChannelCB(null, null, param, ChannelType.MapOut);
    }

    public static void LoginAllCB(YunvaIM.ImChannelLoginResp param)
    {
        ChangeChannelCB(null, param, null, ChannelType.AllIn);
    }

    public static void AccountInCB(ImThirdLoginResp param)
    {
        // A failed account login is retried as AllIn, which reruns the whole CPLogin sequence.
        ChangeChannelCB(param, null, null, ChannelType.AllIn);
    }
    #endregion

    //更新日志频道队列
    public static void UpdateLogChannelQue(ChannelMsg msg)
    {
        try
        {
            // Setting Processing before the SDK call keeps ProcessLogChannelQue from starting
            // another message while this one is pending.
            LogChannelStateInfo = LogChannelState.Processing;
            sRetryChannelMsg = msg;
            Debug.Log("Process log channel que " + msg.Type + " channel " + msg.Param);

            switch (msg.Type)
            {
                case ChannelType.AllIn:
                    //登陆YunVa语音频道
                    YunvaIM.ChatSingleton<LoginDataManager>.instance.CPLogin(Singleton<CharacterManager>.inst.GetActorInfo(current_character_Id), AccountInCB, LoginAllCB);
                    break;
                case ChannelType.AllOut:
                    YunvaIM.ChatSingleton<YunvaIM.YunVaImSDK>.instance.YunVaLogOut();
                    // Logout gets no callback here, so the state is marked Done right away and the
                    // queue can move on.
                    LogChannelStateInfo = LogChannelState.Done;
                    break;
                case ChannelType.CampIn:
                    YunvaIM.ChatSingleton<YunvaIM.YunVaImSDK>.instance.LoginChannel(0, msg.Param, CampLoginCB);
                    break;
                case ChannelType.TeamIn:
                    YunvaIM.ChatSingleton<YunvaIM.YunVaImSDK>.instance.LoginChannel(2, msg.Param, TeamLoginCB);
                    break;
                case ChannelType.FamilyIn:
                    YunvaIM.ChatSingleton<YunvaIM.YunVaImSDK>.instance.LoginChannel(3, msg.Param, FamilyLoginCB);
                    break;
                case ChannelType.MapIn:
                    YunvaIM.ChatSingleton<YunvaIM.YunVaImSDK>.instance.LoginChannel(4, msg.Param, MapLoginCB);
                    break;
                case ChannelType.CampOut:
                    YunvaIM.ChatSingleton<YunvaIM.YunVaImSDK>.instance.LogoutChannel(0, msg.Param, CampLogoutCB);
                    break;
                case ChannelType.TeamOut:
                    YunvaIM.ChatSingleton<YunvaIM.YunVaImSDK>.instance.LogoutChannel(2, msg.Param, TeamLogoutCB);
                    break;
                case ChannelType.FamilyOut:
                    YunvaIM.ChatSingleton<YunvaIM.YunVaImSDK>.instance.LogoutChannel(3, msg.Param, FamilyLogoutCB);
                    break;
                case ChannelType.MapOut:
                    YunvaIM.ChatSingleton<YunvaIM.YunVaImSDK>.instance.LogoutChannel(4, msg.Param, MapLogoutCB);
                    break;
            }
        }
        catch (Exception)
        {
            // Any exception from the SDK call leaves the state at Error, which stops
            // ProcessLogChannelQue from dequeuing further messages.
            LogChannelStateInfo = LogChannelState.Error;
            Debug.Log("Error Process log channel que " + msg.Type);
        }
    }

    //登录各个登录频道
    public static void LogChatSystem(DEF_CHAT.Type type)
    {
        try
        {
            //根据点击的类型，进入聊天室
            if (type == DEF_CHAT.Type.All)
            {
                //先取消世界聊天，再登录
                if (AllLoginDone)
                {
                    ChannelMsg logout = new ChannelMsg(ChannelType.AllOut);
                    LogChannelQue.Enqueue(logout);
                }

                // UpdateChatChannel runs before each WildCard read, so the parameter queued is the
                // freshly updated one.
                ChatManager.Inst.UpdateChatChannel();
                ChannelMsg msg = new ChannelMsg(ChannelType.AllIn);
                LogChannelQue.Enqueue(msg);
            }
            else if (type == DEF_CHAT.Type.Camp)
            {
                ChatManager.Inst.UpdateChatChannel();
                ChannelMsg msg = new ChannelMsg(ChannelType.CampIn);
                // If the dictionary has no entry for this type, the indexer throws
                // KeyNotFoundException, which the catch below logs, and nothing is queued.
                msg.Param = ChatManager.Inst.Dic[DEF_CHAT.Type.Camp].WildCard;
                LogChannelQue.Enqueue(msg);
            }
            else if (type == DEF_CHAT.Type.Team)
            {
                ChatManager.Inst.UpdateChatChannel();
                ChannelMsg msg = new ChannelMsg(ChannelType.TeamIn);
                msg.Param = ChatManager.Inst.Dic[DEF_CHAT.Type.Team].WildCard;
                LogChannelQue.Enqueue(msg);
            }
            else if (type == DEF_CHAT.Type.Family)
            {
                ChatManager.Inst.UpdateChatChannel();
                ChannelMsg msg = new ChannelMsg(ChannelType.FamilyIn);
                msg.Param = ChatManager.Inst.Dic[DEF_CHAT.Type.Family].WildCard;
                LogChannelQue.Enqueue(msg);
            }
            else if (type == DEF_CHAT.Type.Map)
            {
                ChatManager.Inst.UpdateChatChannel();
                ChannelMsg msg = new ChannelMsg(ChannelType.MapIn);
                msg.Param = ChatManager.Inst.Dic[DEF_CHAT.Type.Map].WildCard;
                LogChannelQue.Enqueue(msg);
            }

        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
        }
    }

    public static uint GetChatID(int uid)
    {
        // Also overwrites WorldWildCard[0] with ChatServerID's string form prefixed by 0x, as a
        // side effect of every call.
        WorldWildCard[0] = "0x" + ChatServerID.ToString();
        // The server id is shifted into the bits above the low 20 and the uid is added; for
        // example, ChatServerID 2 and uid 100 give 2 × 1048576 + 100 = 2097252.
        uint chatID = (uint)(ChatServerID << 20) + (uint)uid;
        return chatID;
    }

    public static string GetSex(string jobID)
    {
        // Only the last character counts: "1012" gives "W" and "1011" gives "M". An empty string
        // makes Substring throw.
        string jobsex = jobID.Substring(jobID.Length - 1, 1);
        string key = (jobsex == "2") ? "W" : "M";
        return key;
    }
    #endregion

    #region power
    public static void UpdateBattlePower(Message.Server.Game.Protocol.ZC.PKS_ZC_POWER pks)
    {
        if (CurrentActorInfo != null)
        {
            //显示提升的战力
            ShowBattlePower(Power, pks.Power);

            CurrentActorInfo.power = pks.Power;
            CurrentActorInfo.stat["Power"] = pks.Power;

            Power = pks.Power;

            if (UI.IsPanelVisible<Panel_PlayerInfoSimple>())
                UI.GetPanel<Panel_PlayerInfoSimple>().Invalidate_PlayerHud();

            if (UI.IsPanelVisible<Panel_CharacterInfo>())
                UI.GetPanel<Panel_CharacterInfo>().Invalidate();
        }
        else
        {
            // Without actor info yet, the whole packet is queued for a delayed UI refresh instead
            // of being dropped.
            UI.DelayReflushUIMsg msg = new UI.DelayReflushUIMsg(UI.DelayType.UPDATE_POWER);
            msg.Param = pks;
            UI.DelayReflushQue.Enqueue(msg);
        }
    }

    //显示提升的战力
    static void ShowBattlePower(int originPower, int power)
    {
        // An old value of 0, meaning no previous power, or an unchanged value shows no tip.
        if (originPower == 0 || originPower == power)
            return;

        if (UI.GetPanelExist<Panel_PlayerInfoSimple>() && UI.GetPanel<Panel_PlayerInfoSimple>().IsVisible())
        {
            // The earlier tip is faded out quickly so only one power tip is on screen at a time.
            if (BeforePowerTip != null)
                BeforePowerTip.QuickFadeOut();

            Widget_CalPower tip = UI.CreateObjectItem<Widget_CalPower>(UIRoot.list[0].gameObject.transform);
            tip.OnInit(originPower, power);
            BeforePowerTip = tip;

            // Each tip object is destroyed four seconds after it is created.
            GameObject.Destroy(tip.gameObject, 4);
        }
    }
    #endregion

    #region Tooltips

    public static string GetTargetName(int id)
    {
        string retName = string.Empty;

        {
            // The ranges are tested in order, so the Card branch is only reachable if EmptySkill
            // is below 40000000.
            if (id < EmptySkill) //货币
            {
                retName = DataProperty.DataListManager.inst.GetData("Currencies", id).GetString("describe");
            }
            else if (id < 40000000) //非宠物
            {
                retName = DataProperty.DataListManager.inst.GetData("Card", id).GetString("ItemName");
            }
            else //宠物
            {
                retName = DataProperty.DataListManager.inst.GetData("Pet", id).GetString("PetName");
            }
        }

        return retName;
    }

    //洗练缓存
    public static void SaveTempBaptizeResult(Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_BATPIZE_TEMP msg)
    {
        // An empty batch leaves the previous cached list, uid and show flag untouched.
        if (msg.BaptizeBatch.BaptizeNatureLst.Count != 0)
        {
            isNeedToShowTenBaptize = true;

            tempBaptizeNatureList = msg.BaptizeBatch.BaptizeNatureLst;
            tempBaptizeUid = msg.BaptizeBatch.ItemUid;
        }
    }
    #endregion

    public static bool IsAlreadyJoin
    {
        // True whenever campType differs from the enum's default, zero-valued member.
        get { return campType != default(Util.CampType); }
    }

    #region  chatter list

    public static void UpdateChatter(int id, int points, int pointsToMe)
    {
        // Existing entries are updated in place; new ids go through AddChatter so the bounded
        // history is respected.
        if (ChatterList.ContainsKey(id))
        {
            ChatterList[id].Points = points;
            ChatterList[id].PointsForMe = pointsToMe;
        }
        else
        {
            AddChatter(new ChatInfo(id, points, pointsToMe));
        }

        if (ChatManager.Inst.ChatterList.ContainsKey(id))
            ChatManager.Inst.ChatterList[id].IsKnown = true;

        if (UI.IsPanelVisible<Panel_ChatPerson>())
        {
            Panel_ChatPerson panel = UI.GetPanel<Panel_ChatPerson>();
            // Refreshes the open person-chat view for whoever is currently selected, which is not
            // necessarily the id that was just updated.
            ChatManager.Inst.ChangeChatter(ChatManager.Inst.CurPerson.Uid);
        }
    }

    public static void AddChatter(ChatInfo chat)
    {
        List<int> popList = new List<int>();
        int id = chat.Id;

        // The check runs before the enqueue, so the queue settles at MaxQueueCnt + 1 entries; with
        // MaxQueueCnt 50, it holds 51 and evicts the oldest on each further add.
        if (mChatterQueue.Count > MaxQueueCnt)
            popList.Add(mChatterQueue.Dequeue());

        mChatterQueue.Enqueue(id);
        // Dictionary.Add throws on a duplicate id, so direct callers must only pass ids not
        // already in ChatterList; UpdateChatter checks this first.
        ChatterList.Add(id, chat);

        // The evicted id is removed from the dictionary after the new one is added, which keeps
        // ChatterList aligned with mChatterQueue.
        foreach (int remove in popList)
            ChatterList.Remove(remove);
    }

    public static void InitChatterList()
    {
        mChatterQueue.Clear();
        ChatterList.Clear();
    }
    #endregion

    #region 金钱
    public static int QueryCoin(int coinid)
    {
        // Indexes the current actor's currencies, so a missing CurrentActorInfo throws here.
        return Currrencise[coinid];
    }
    public static int QueryCoin(string coinName)
    {
        try
        {
            // An unknown coin name, or an id without an entry, raises KeyNotFoundException, which
            // is reported as a balance of 0.
            return QueryCoin(Coin.QueryCoinID(coinName));
        }
        catch (KeyNotFoundException)
        {
            return 0;
        }
    }
    public static Currencies Currrencise
    {
        get { return CurrentActorInfo.currencies; }
    }
    #endregion

    #region 天赋
    public static Nature Nature
    {
        get { return CurrentActorInfo.nature; }
    }
    #endregion

    #region 技能书
    public static Dictionary<int, IAbiltyBook> AbilityBooks
    {
        get
        {
            return abilityBooks;
        }
    }
    #endregion


    #region 货币变动通知
    public static void ResetCallBack()
    {
        // Drops every subscriber to coinChanged at once.
        coinChanged = null;
    }

    public static void RefreshCoinEvent()
    {
        if (coinChanged != null)
        {
        }
    }

    public static void RefreshCoinTask(CurrenciesType type, int before, int after)
    {
        if (CoinRefreshTask.ContainsKey(type))
        {
            // Every task registered for the type gets the before and after amounts. A task that
            // adds a new id for the same type while it is running changes TaskDic during
            // enumeration, which throws.
            foreach (int key in CoinRefreshTask[type].TaskDic.Keys)
            {
                CoinRefreshTask[type].TaskDic[key].Invoke(before, after);
            }
        }
    }

    public static void RegisterCoinTask(CurrenciesType type, Action<int, int> task, int id)
    {
        if (CoinRefreshTask.ContainsKey(type))
        {
            // Registering again with an existing id replaces the earlier task, so each id has at
            // most one callback per currency type.
            if (CoinRefreshTask[type].TaskDic.ContainsKey(id))
            {
                CoinRefreshTask[type].TaskDic[id] = task;
            }
            else
            {
                CoinRefreshTask[type].TaskDic.Add(id, task);
            }
        }
        else
        {
            // The per-type RefreshEvent container is created on first registration.
            RefreshEvent re = new RefreshEvent();
            re.Type = type;
            re.TaskDic.Add(id, task);
            CoinRefreshTask.Add(type, re);
        }
    }
    #endregion

    #region 商城打折提示
    public static void CheckShowPromotionShop()
    {
        bool isShopUnlock = Verification.Verify(121, CurrentActor);
        if (isShopUnlock)
        {
            // The promotion shop object is created once and reused; each check sends a fresh
            // request for its goods.
            if (PromotionTipShop == null)
                PromotionTipShop = CreatePromotionShop();
            NET.GAME_REQ.GetShop(PromotionTipShop.ID);
        }
    }

    static int GetNeedCost(int restBuyCnt, int maxBuyCnt, string ratioStr, int basePrice)
    {
        int needPrice = 0;
        if (string.IsNullOrEmpty(ratioStr))
        {
            needPrice = basePrice;
        }
        else
        {
            // Price tiers are "threshold:ratio" pairs joined by '|', and the first threshold above
            // the number already bought applies. For example, "3:1|5:1.5" with max 10 and rest 8
            // gives 2 bought and basePrice × 1, and with rest 6 gives 4 bought and basePrice ×
            // 1.5. When 5 or more have been bought, no tier matches and the result is 0.
            int buyCnt = maxBuyCnt - restBuyCnt;
            string[] ratioList = ratioStr.Split('|');
            foreach (string curRatio in ratioList)
            {
                string[] thisRatio = curRatio.Split(':');
                // A malformed pair makes int.Parse or float.Parse throw; float.Parse uses the
                // current culture's decimal separator.
                int thresholdValue = int.Parse(thisRatio[0]);
                float ratio = float.Parse(thisRatio[1]);

                if (buyCnt < thresholdValue)
                {
                    needPrice = (int)(basePrice * ratio);
                    break;
                }
            }
        }
        return needPrice;
    }

    public static void ShowPromotionShopTip()
    {
        IGoods lowestGood = null;
        // Starting at 2 means only goods priced below twice their reference price can become the
        // lowest.
        float lowestRatio = 2f;
        for (int i = 0; i < PromotionTipShop.Goods.Count; ++i)
        {
            IGoods curGoods = PromotionTipShop.Goods[i];
            if (curGoods.RestTime.TotalSeconds > 0)
            {
                // Only goods that are still on sale and have less than two days left are
                // considered.
                if (curGoods.RestTime.TotalDays < 2)
                {
                    var needPrice = 0;
                    if (curGoods.Limit <= 0)
                    {
                        needPrice = curGoods.Price2;
                    }
                    else
                    {
                        // Limited goods with no purchases left are skipped.
                        if (curGoods.LimitCnt <= 0)
                        {
                            continue;
                        }
                        needPrice = GetNeedCost(curGoods.LimitCnt, curGoods.Limit, curGoods.Ratio, curGoods.Price2);
                    }
                    // The ratio of the current price to Price1 is compared; for example, needPrice
                    // 80 against Price1 100 gives 0.8, and the tip then shows 8. A Price1 of 0
                    // gives infinity or NaN, and neither passes the comparison.
                    float ratio = ((float)needPrice) / curGoods.Price1;
                    if (ratio < lowestRatio)
                    {
                        lowestRatio = ratio;
                        lowestGood = curGoods;
                    }
                }
            }
        }

        if (lowestGood != null)
        {
            UI.GetPanel<Panel_PlayerInfoSimple>().ShowShopTip(lowestRatio * 10f);
        }
    }
    #endregion

    #region 副本
    /// <summary>
    /// Both properties return the live dictionaries, so callers' changes affect the shared state.
    /// </summary>
    public static Dictionary<int, DungeonList> DungeonList { get { return mDungeonList; } }
    public static Dictionary<int, Dictionary<int, DungeonInfo>> TotalDungeonInfo { get { return mTotalDungeonInfo; } }

    public static void ClearBlackUIDList()
    {
        InviteBlackUIDList.Clear();
        FunBlackUIDList.Clear();
    }

    public static void InitPVEData()
    {
        DataProperty.DataList pveList = DataProperty.DataListManager.inst.GetDataList("ZoneMonster");

        foreach (DataProperty.Data curRow in pveList.AllData.Values)
        {
            if (curRow.GetInt("KillStage") > 0)
            {
                // Rows are keyed by KillStage and rows at 0 or below are skipped; a repeated
                // KillStage, or calling this twice without clearing, makes Dictionary.Add throw.
                PVEDataDic.Add(curRow.GetInt("KillStage"), curRow);
            }
        }
    }

    public static bool SingleDunRedDot
    {
        get
        {
            // Both loops use DungeonMapInfo.Length as the bound but index mDungeonMap, so
            // mDungeonMap must hold at least that many maps. The property is true if any map has
            // event 1 or event 2.
            for (int i = 0; i < DungeonMapInfo.Length; i++)
            {
                DungeonMap map = mDungeonMap[i];
                if (map.IsHaveEvent(1))
                    return true;
            }

            for (int i = 0; i < DungeonMapInfo.Length; i++)
            {
                DungeonMap map = mDungeonMap[i];
                if (map.IsHaveEvent(2))
                    return true;
            }

            return false;
        }
    }

    //进入和退出副本时调用
    public static void ResetDungeon()
    {
        // Zeroes the per-run combat counters, so hit rate and crit, dodge and been-crit counts
        // start fresh in each dungeon.
        int zero = 0;
        DodgeCnt = zero;
        BeenCritCnt = zero;
        CritCnt = zero;
        HitRate = 0f;

        InitVictoryCondition();    // reset the victory condition
    }

    public static List<PassDungeonInfo> PassedDungeon { get { return mPassedDungeon; } }
    public static void PassedDungeonClear()
    {
        // The per-key lists in mPassedList are emptied but their keys are kept.
        mPassedDungeon.Clear();
        foreach (List<int> list in mPassedList.Values)
            list.Clear();
    }

    //获取DungeonInfo.可能返回null
    public static DungeonInfo GetDungeonInfo(int id)
    {
        DungeonInfo ret = null;


        // There is no break, so if several groups contain the id, the last one enumerated wins.
        foreach (var item in mTotalDungeonInfo)
        {
            if (item.Value.ContainsKey(id))
            {
                ret = item.Value[id];
            }
        }

        return ret;
    }
    #endregion


}
