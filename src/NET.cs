/*
 * NET is a static front end over a single Protocol instance. Init creates and initializes it, then
 * binds the barrack and game response handlers by message id; Process pumps it each frame;
 * Terminate closes and drops it, while Reconnect only closes it. Each incoming handler here parses
 * its stream and updates PLAYER, QuestManager, TeamManager or UI panels, returning true except on
 * a failed version check. BARRACK_REQ builds and sends login, character and server-list requests.
 * BARRACK_RES keeps the account's character list and drives login, then character select or
 * create, then zone connection.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DataProperty;
using Message.Server.Game.Protocol.ZC;
using Engine.Foundation;
using Message.Server.Barrack.Protocol.Client;
using Share;
using System.Collections;

// -------------------------------------------------------------------------
public static partial class NET
{
	/// <summary>
	/// Shared by every member. It is null before Init and after Terminate. Process, Terminate,
	/// Reconnect and IsConnectedToBarrack check for null, but Parse, ParseServerMsg, OnDisconnect
	/// and the handlers do not, so they throw if called then.
	/// </summary>
	static Protocol m_protocol;

	// -------------------------------------------------------------------------
	public static T Parse<T>(System.IO.MemoryStream stream)
	{
		return m_protocol.OnMessageParse<T>(stream);
	}

	// -------------------------------------------------------------------------
	public static bool ParseServerMsg(uint id, System.IO.MemoryStream stream)
	{
		return m_protocol.OnParseServerMsg(id, stream);
	}

	// -------------------------------------------------------------------------
	public static void Init()
	{
		m_protocol = new Protocol();
		// Initialize runs before the Bind calls, since binding registers responders on this
		// instance.
		m_protocol.Initialize();

		BARRACK_RES.Bind();
		GAME_RES.Bind();
	}

	// -------------------------------------------------------------------------
	public static void Terminate()
	{
		if (m_protocol != null)
		{
			m_protocol.Close();
			// Once this is null, Process does nothing and IsConnectedToBarrack is false; Init must
			// run again before any other use.
			m_protocol = null;
		}
	}

	// -------------------------------------------------------------------------
	public static void Reconnect()
	{
		if (m_protocol != null)
		{
			// The instance is kept, so responders registered by Init stay bound; this method
			// itself opens no new connection.
			m_protocol.Close();
		}
	}

	// -------------------------------------------------------------------------
	public static bool IsConnectedToBarrack
	{
		get
		{
			// False both before Init and after Terminate, without calling into the protocol.
			return (m_protocol != null && m_protocol.IsConnected());
		}
	}

	// -------------------------------------------------------------------------
	public static void Process(float deltaTime)
	{
		if (m_protocol != null)
		{
			m_protocol.Process(deltaTime);
		}
	}

	// -------------------------------------------------------------------------
	public static void OnDisconnect(Protocol.ServerDisconnected callback)
	{
		// Adds to a multicast event, so subscribing the same callback twice makes it run twice per
		// disconnect.
		m_protocol.Callback_OnZoneServerDisconnected += callback;
	}

	// 랭킹/길드 도전 ID를 가져온다
	public static int GetFirChallengeID()
	{
		return ARENA.FirID;
	}

	public static int GetSecChallengeID()
	{
		return ARENA.SecID;
	}

	// 랭킹 , 길드 도전 탭에 있는 Rank down 유무( bool 값 )
	static bool OnRankGoDown(System.IO.MemoryStream stream)
	{
		PKS_ZC_JJC_NEW pks = m_protocol.OnMessageParse<PKS_ZC_JJC_NEW>(stream);
		// Only New == 1 sets the flag; any other value leaves PLAYER.isRankGoDown as it was, and
		// this handler never clears it.
		if (pks.New == 1)
		{
			PLAYER.isRankGoDown = true;
		}
		return true;		
	}


	// 랭킹탭 확인
	static bool OnJJCEnable(System.IO.MemoryStream stream)
	{
		PKS_ZC_JJC_ENABLE pks_zc_jjc_enable = m_protocol.OnMessageParse<PKS_ZC_JJC_ENABLE>(stream);

		//ok
		if (pks_zc_jjc_enable.result == PKS_ZC_JJC_ENABLE.RESULT.SUCCESS)
		{
			// Only SUCCESS does anything; every other result returns true with no UI feedback. On
			// success the arena panel request is sent first, then a wait state is shown.
			PLAYER.rank = pks_zc_jjc_enable.Rank;
			GAME_REQ.Request_OpenArenaPanel();
			UI.Wait(true, null);

			//하루 도전 가능 횟수 설정
			PLAYER.challengeCnt = DataListManager.inst.GetData("Jjc", 0).GetInt("ChallengeTimePerDay");

			//배틀리스트 리프레쉬
			UI.GetPanel<Panel_BattleEntry>().Invalidate();
		}
		return true;
		
	}

	static bool OnActorControl(System.IO.MemoryStream stream)
	{
		PKS_ZC_CONTRAL pks_zc_contral = null;

		pks_zc_contral = m_protocol.OnMessageParse<PKS_ZC_CONTRAL>(stream);
		// InstanceID is cast to int for the lookup; messages for unknown or dead actors are
		// ignored.
		Actor actor = CharacterManager.inst.GetActor( (int)pks_zc_contral.InstanceID );
		if(actor != null && !actor.IsDead)
		{
			// Each known control type maps to the matching Actor_Info.ControlType, with
			// remnanttime and value passed through unchanged; any other type is ignored.
			switch(pks_zc_contral.controlType)
			{
				case PKS_ZC_CONTRAL.Result.isNotAttack :
				actor.Info.SetControlInfo( Actor_Info.ControlType.NOTATTACK, pks_zc_contral.remnanttime , pks_zc_contral.value );
				break;
				case PKS_ZC_CONTRAL.Result.isNotMove :
				actor.Info.SetControlInfo( Actor_Info.ControlType.NOTMOVE, pks_zc_contral.remnanttime , pks_zc_contral.value );
				break;

				case PKS_ZC_CONTRAL.Result.isNotSkill :
				actor.Info.SetControlInfo( Actor_Info.ControlType.NOTSKILL, pks_zc_contral.remnanttime , pks_zc_contral.value );
				break;

				case PKS_ZC_CONTRAL.Result.isNotUseItem :
				// 포션 아이템사용을 하지 못한다.. 
				actor.Info.SetControlInfo( Actor_Info.ControlType.NOTUSEITEM, pks_zc_contral.remnanttime , pks_zc_contral.value );
				break;
					
			}
		}
		return true;		
	}

	// PVP Message 서버실화!!! 클라는 그냥 이쁘게 만들어서 띄워주자..
	static bool OnResponsePVPDead(System.IO.MemoryStream stream)
	{
		// Deserialized with ProtoBuf directly rather than through m_protocol.OnMessageParse,
		// unlike most handlers here.
		PKS_ZC_PVP_DEAD response = ProtoBuf.Serializer.Deserialize<PKS_ZC_PVP_DEAD>(stream);

		string name = response.killerName;

		// loseMax wins and returns early, so with loseMax and loseItem both true only the
		// PVPDeadLoseMax text appears. Max and drop cases go to both the floating text and the
		// system log; the no-drop case only floats.
		if(response.loseMax) //무조건 출력
		{
			// The killer name is substituted for {0} in the localized template.
			string str = string.Format(TEXT.MESSAGE("PVPDeadLoseMax"), name);
			UI.PVPFloating(str); //위치 : string, int, Color, int, parentUI Name
			NoticeManager.Inst.AddSystemMsg(str);

			return true;
		}

		if(response.loseItem) //무조건 출력
		{
			string str = string.Format(TEXT.MESSAGE("PVPDeadDrop"), name);
			UI.PVPFloating(str); //위치 : string, int, Color, int, parentUI Name
			NoticeManager.Inst.AddSystemMsg(str);
		}
		else
		{
			string str = string.Format(TEXT.MESSAGE("PVPDeadNoDrop"), name);
			UI.PVPFloating(str); //위치 : string, int, Color, int, parentUI Name
		}

		return true;
	}

	static bool OnResponsePVPKill(System.IO.MemoryStream stream)
	{
		PKS_ZC_PVP_KILL response = ProtoBuf.Serializer.Deserialize<PKS_ZC_PVP_KILL>(stream);

		string name = response.deadName;

		// Same precedence as OnResponsePVPDead: robMax returns before robItem is read, and only
		// the no-rob case skips the system log.
		if(response.robMax) //무조건 출력
		{
			string str = string.Format(TEXT.MESSAGE("PVPKillRobMax"), name);
			UI.PVPFloating(str); //위치 : string, int, Color, int, parentUI Name
			NoticeManager.Inst.AddSystemMsg(str);
			return true;
		}

		if(response.robItem)
		{
			string str = string.Format(TEXT.MESSAGE("PVPKillRob"), name);
			UI.PVPFloating(str); //위치 : string, int, Color, int, parentUI Name
			NoticeManager.Inst.AddSystemMsg(str);
		}
		else
		{
			string str = string.Format(TEXT.MESSAGE("PVPKillNoRob"), name);
			UI.PVPFloating(str); //위치 : string, int, Color, int, parentUI Name
		}

		return true;
	}

	// 횡재 복권 정보 응답
	static bool OnDungeonLottery(System.IO.MemoryStream stream)
	{
		PKS_ZC_DUNGEON_LOTTERY_LIST pks = m_protocol.OnMessageParse<PKS_ZC_DUNGEON_LOTTERY_LIST>(stream);
		// All list handling is left to PLAYER.OnDungeonLettery.
		PLAYER.OnDungeonLettery(pks);
		return true;
	}

	static bool OnDungeonLotteryReward(System.IO.MemoryStream stream)
	{
		PKS_ZC_DUNGEON_LOTTERY_REWARD pks = m_protocol.OnMessageParse<PKS_ZC_DUNGEON_LOTTERY_REWARD>(stream);
		PLAYER.OnDungeonLetteryReward(pks);
		return true;
	}

	// 멀티던전 대기 종료
	static bool OnMapWaitingEnd(System.IO.MemoryStream stream)
	{
		PKS_ZC_MAP_WAITING_TIME_END pks = m_protocol.OnMessageParse<PKS_ZC_MAP_WAITING_TIME_END>(stream);
		// The end of the waiting period simply starts the game countdown.
		GameManager.inst.StartCountDown();
		return true;
	}

	static bool OnTreasureEventReward(System.IO.MemoryStream stream)
	{
		PKS_ZC_TREASURE_EVENT_REWRD pks = m_protocol.OnMessageParse<PKS_ZC_TREASURE_EVENT_REWRD>(stream);
		// Builds the reward list from the parallel Ids and Nums lists.
		List<PLAYER.RewardInfo> reward = QuestManager.GetRewardList(pks.Ids,pks.Nums);

		Panel_TreasureReward panel = UI.GetPanel<Panel_TreasureReward>();
		panel.Init(reward, pks.Type);
		panel.SetVisible(true);
		return true;
	}

	static bool OnStartTreasure(System.IO.MemoryStream stream)
	{
		//서버 타입으로 아이템 ID 와 존 아이디를 받는다.
		PKS_ZC_USE_TREASURE pks = m_protocol.OnMessageParse<PKS_ZC_USE_TREASURE>(stream);
		// Server PosY becomes the Z axis on the ground plane; for example PosX 12, PosY 30 gives
		// (12, 0, 30).
		QuestManager.StartTreasure(pks.ItemId, pks.ZoneId, new Vector3(pks.PosX, 0, pks.PosY) );
		return true;
	}
	
	static bool OnTreasureKillMonster(System.IO.MemoryStream stream)
	{
		PKS_ZC_TREASURE_KILL_MONSTER pks = m_protocol.OnMessageParse<PKS_ZC_TREASURE_KILL_MONSTER>(stream);
		
		// These statics are set before the lookup below, which keys the RandomEvent row by
		// QuestManager.EventID.
		QuestManager.TreasureMonsterID = pks.MonsterId;
		QuestManager.MonsterCount = pks.MonsterNum;
		QuestManager.EventID = pks.EventId;
		
		DataProperty.Data Data = DataProperty.DataListManager.inst.GetData("RandomEvent", QuestManager.EventID);
		// The notice text is the label whose id is stored in the event row's InfomationTextId.
		UI.FloatingBox(TEXT.LABEL(Data.GetInt("InfomationTextId")), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
		
		// 몬스터 몰이 시작 이모티콘
		int emoticonid = DataListManager.inst.GetData("ActivityConfig", 1).GetInt("EmotionType3");
		GAME_REQ.Emoticon(emoticonid);	
		
		// 자동 사냥 시작
		PLAYER.auto_hunt = true;	
		// The player flag and the panel's auto-hunt display are set together so they agree.
		UI.GetPanel<Panel_PlayerInfoSimple>().SetAutoHuntWork(true);

		return true;	
	}
	
	static bool OnTreasureTeamDungeon(System.IO.MemoryStream stream)
	{
		PKS_ZC_TREASURE_TEAM_DUNGEON pks = m_protocol.OnMessageParse<PKS_ZC_TREASURE_TEAM_DUNGEON>(stream);
		Data stageData =  DataListManager.inst.GetData("Stage", pks.DungeonId);
		
		// UseTreasure is set before both team calls, which use the Scene value of the Stage row
		// keyed by DungeonId.
		TeamManager.UseTreasure = true;
		TeamManager.SetTeamType( stageData.GetInt("Scene") );
		
		//같은 던전에 들어간 파티원들을 본다.
		TeamManager.GetTeamTypeList( stageData.GetInt("Scene") );
		return true;	
	}

	internal static class BARRACK_REQ
	{
		/// <summary>
		/// The password is sent only if non-empty. The IMEI read below is only logged; the device
		/// id sent comes from SDKUtil.
		/// </summary>
		public static void Request_Login(string account_id, int token = 0, int serverId = 1, string pwd = "")
		{
			PKS_CB_USER_LOGIN pks = new PKS_CB_USER_LOGIN();
			pks.account_id = account_id;
			if (!string.IsNullOrEmpty(pwd))
				pks.password = pwd;
			
			// SDKUtil 에서 IDFA 가져오게 처리
			string imei = string.Empty;
			// Any failure creating the Java object or calling it is caught, leaving imei empty;
			// only the log line uses it.
			try
			{
				AndroidJavaObject cls = new AndroidJavaObject("android.telephony.TelephonyManager");
			
				imei = cls.Call<string>("getDeviceId");
			}
			catch (System.Exception e)
			{
				Debug.Log("IMei unavailable " + e.Message);
			}
			pks.device_id = Singleton<SDKUtil>.inst.GetAdTrackDeviceId();
			Debug.Log("IMei " + imei + " adTrack " + pks.device_id);
			
			// An empty ad-tracking id falls back to Unity's unique device identifier.
			if(pks.device_id == string.Empty) // 예외처리
			{
				pks.device_id = SystemInfo.deviceUniqueIdentifier;
			}
			// PLAYER.IDFA records whichever id was actually sent.
			PLAYER.IDFA = pks.device_id;
			Debug.Log("device id " + pks.device_id + " unique id " + SystemInfo.deviceUniqueIdentifier);

			pks.token = token;
			// The login targets PLAYER.GameServerID and carries the client version from CFG.
			pks.mainId = PLAYER.GameServerID;
	
			pks.version = CFG.Version;
			m_protocol.Send<PKS_CB_USER_LOGIN>(pks);
			// This wait is released by OnLogin, which calls ReleaseWait on every result.
			UI.Wait(false, null);
		}

		public static void Request_CreateCharacter(string character_name, string job_id, int hairId, int hairColorId, int eyeId)
		{
			PKS_CB_CREATE_CHARACTER pks = new PKS_CB_CREATE_CHARACTER();
			pks.charName = character_name;
			pks.jobID = job_id;
			pks.dummyHead = hairId;
			pks.hairColor = hairColorId;
			pks.dummyEye = eyeId;
			pks.mainId = PLAYER.GameServerID;
			m_protocol.Send<PKS_CB_CREATE_CHARACTER>(pks);
		}

		public static void Request_DeleteCharacter(int character_uid)
		{
			PKS_CB_DELETE_CHARACTER pks = new PKS_CB_DELETE_CHARACTER();
			pks.char_uid = character_uid;
			m_protocol.Send<PKS_CB_DELETE_CHARACTER>(pks);
		}

		public static void Request_CheckVersion(string str)
		{
			PKS_CB_CHECK_VERSION pks = new PKS_CB_CHECK_VERSION();
			pks.Version = str;
			m_protocol.Send<PKS_CB_CHECK_VERSION>(pks);
		}

		public static void Request_ConnectToZone(int channel_id, int character_uid)
		{
			// -1 means no character is selected; a message box is shown and nothing is sent.
			if (character_uid == -1)
			{
				UI.MessageBox("BARRACK_NO_SELECTED");
				return;
			}

			PLAYER.current_channel_Id = channel_id;
			PLAYER.current_character_uid = character_uid;
			// Saved to CFG so a later OnLogin can preselect this character.
			CFG.last_play_character_uid = character_uid;

			List<PKS_BC_CHARACTER_INFO> list = BARRACK_RES.GetCharacterArray();
			// Looks up job data in the list cached by OnLogin; if the uid is absent,
			// PLAYER.actorData keeps its previous value.
			foreach (PKS_BC_CHARACTER_INFO info in list)
			{
				if (info.uid == character_uid)
				{
					PLAYER.actorData = DataListManager.inst.GetData("Job", info.jobID);
					break;
				}
			}

			// This wait is released in OnConnectToZone on OK, ALREADY_LOGIN, SERVER_CLOSE and FULL,
			// but not on WAIT.
			UI.Wait("LOGIN_ENTER_WORLD");
			PKS_CB_TO_ZONE pks = new PKS_CB_TO_ZONE();
			pks.character_uid = character_uid;
			
			m_protocol.Send<PKS_CB_TO_ZONE>(pks);
		}

		public static void Request_ServerInfo(int page)
		{
			PKS_CB_SERVER_LIST pks = new PKS_CB_SERVER_LIST();
			pks.page = page;
			m_protocol.Send<PKS_CB_SERVER_LIST>(pks);
		}
		
		public static void Request_LastLoginServer()
		{
			PKS_CB_LAST_MAIN_IDS pks = new PKS_CB_LAST_MAIN_IDS();
			m_protocol.Send<PKS_CB_LAST_MAIN_IDS>(pks);
		}
	}

	internal static partial class BARRACK_RES
	{
		/// <summary>
		/// Replaced in OnLogin, appended in OnCreateCharacter and trimmed in OnDeleteCharacter.
		/// GetCharacterArray returns this same list, so callers see those changes and can change it
		/// too.
		/// </summary>
		static List<PKS_BC_CHARACTER_INFO> m_list_character = new List<PKS_BC_CHARACTER_INFO>();
		/// <summary>
		/// Queue position set from a FULL zone response and refreshed by wait-queue messages.
		/// </summary>
		static int WaitCount = 0;

		public static List<PKS_BC_CHARACTER_INFO> GetCharacterArray()
		{
			return m_list_character;
		}

		#region Response
		internal static void Bind()
		{
			// GenerateId runs before any Id<T>.Value read below, so the ids exist when responders
			// are registered.
			Message.Server.Barrack.Protocol.Client.Api.GenerateId();

			m_protocol.AddResponser(Id<PKS_BC_USER_LOGIN>.Value, OnLogin);
			m_protocol.AddResponser(Id<PKS_BC_CREATE_CHARACTER>.Value, OnCreateCharacter);
			m_protocol.AddResponser(Id<PKS_BC_DELETE_CHARACTER>.Value, OnDeleteCharacter);
			m_protocol.AddResponser(Id<PKS_BC_TO_ZONE>.Value, OnConnectToZone);
			m_protocol.AddResponser(Id<PKS_BC_CHECK_VERSION>.Value, OnRecVersionInfo);
			m_protocol.AddResponser(Id<PKS_BC_ANNOUNCEMENT>.Value, OnAnnoucement);
			m_protocol.AddResponser(Id<PKS_BC_SERVER_LIST>.Value, OnServerList);
			m_protocol.AddResponser(Id<PKS_BC_LAST_MAIN_IDS>.Value, OnRecLastLoginServer);
			m_protocol.AddResponser(Id<PKS_BC_WAIT_QUEUE>.Value, OnReflushWaitPage);
		}
		
		/// <summary>
		/// Created on the first failed version check and reused on later ones.
		/// </summary>
		static VersionCallback openMarketAndQuit;
		public static bool OnRecVersionInfo(System.IO.MemoryStream stream)
		{
			PKS_BC_CHECK_VERSION pks = m_protocol.OnMessageParse<PKS_BC_CHECK_VERSION>(stream);
			// Success marks the version as passed and redraws the login panel; any other result
			// shows the update panel and returns false.
			if (pks.Result == PKS_BC_CHECK_VERSION.RESULT.SUCCESS)
			{
				UI.GetPanel<Panel_Login>().VersionPass = true;
				UI.GetPanel<Panel_Login>().Invalidate();
			}
			else if (pks.Result != PKS_BC_CHECK_VERSION.RESULT.SUCCESS)
			{
				ShowCheckVersion(pks.Message);
				return false;
			}
			return true;
		}

		static void IOSCheckVersion(string url)
		{
			// Opens the URL, then quits the application.
			Application.OpenURL(url);
			Application.Quit();
		}
		static void ShowCheckVersion(string message)
		{
			string str = TEXT.MESSAGE(message);
			// Falls back to the raw server message when no localized text exists for it.
			if(str == string.Empty)
				str = message;

			DataProperty.Data channel = DataProperty.DataListManager.inst.GetData("Channel", Singleton<SDKUtil>.inst.Channel);
			string msg =  str ;
			// If a row exists for the SDK channel, its download string replaces the message
			// entirely.
			if(channel != null)
				msg = channel.GetString("download");

			Panel_CheckVersion panel = UI.GetPanel<Panel_CheckVersion>();
		
			panel.SetVisible(true);
			panel.SetMessage(VERSION_MSG_TYPE.INFO, msg);

			if(openMarketAndQuit == null)
			{
				// The channel row is read again when the button is pressed. If either the market
				// or uri string is non-empty, both go to the activity's OpenMarket method; the app
				// quits either way.
				openMarketAndQuit = delegate() 
				{
					
					DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Channel", Singleton<SDKUtil>.inst.Channel);
					string uri = data != null ? data.GetString("market") : null;
					string urlLink = data != null ? data.GetString("uri") : null;
			
					Debug.Log("Check btn Clicked");
					
				
					if (!string.IsNullOrEmpty(uri) || !string.IsNullOrEmpty(urlLink))
					{
						// These Java calls work only on Android.
						AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
						AndroidJavaObject currentActivity = cls.GetStatic<AndroidJavaObject>("currentActivity");
						Debug.Log("OpenMarket");
						currentActivity.Call("OpenMarket", new object[]{uri, urlLink}); 
						
					}
					Application.Quit();
				};

			}	
			panel.BindCallback(openMarketAndQuit);
		}

		public static bool OnLogin(System.IO.MemoryStream stream)
		{
			PKS_BC_USER_LOGIN response = m_protocol.OnMessageParse<PKS_BC_USER_LOGIN>(stream);
			// Released first so every result path, including failures, clears the login wait.
			UI.ReleaseWait();
			if (response.result == PKS_BC_USER_LOGIN.RESULT.OK)
			{
				PLAYER.account_uid = response.account_uid;
				PLAYER.account_id = response.account_id;
				
				// Cleared and refilled so a new login replaces any earlier account's characters.
				m_list_character.Clear();
				
				int last_uid = 0;
				
				for(int i = 0; i < response.character_list.Count; ++i)
				{
					var character = response.character_list[i];
					m_list_character.Add(character);
					
					// last_uid stays 0 unless the saved uid is present. For example, a saved uid
					// of 7 with uids 3 and 7 selects 7; with only 3, selection becomes 0.
					if(character.uid == CFG.last_play_character_uid)
					{
						last_uid = character.uid;		
					}
				}
				
				PLAYER.current_character_uid = last_uid;
				
				PLAYER.DisableAutoHuntMode();
				PLAYER.ResetAuto(false);
				// An account with no characters goes straight to character creation.
				if (m_list_character.Count > 0)
					GameManager.inst.ChangeScene("SelectCharacter");
				else
					GameManager.inst.ChangeScene("CreateCharacter");

				UI.ReleaseWait();

				// Recent servers are requested only when none are cached yet.
				if(ServerManager.Instance.RecentList.Count == 0)
				{
					BARRACK_REQ.Request_LastLoginServer();			
				}  
			}
			else if (response.result == PKS_BC_USER_LOGIN.RESULT.FAILED_WRONG_VERSION)
			{
				// Each known failure result maps to its own message key; any unlisted result shows
				// LOGIN_FAILED_UNKNOWN.
				UI.MessageBox("LOGIN_WRONG_VERSION");
			}
			else if (response.result == PKS_BC_USER_LOGIN.RESULT.FAILED_NO_CERTIFIED)
			{
				UI.MessageBox("LOGIN_NO_CERTIFIED");
			}
			else if (response.result == PKS_BC_USER_LOGIN.RESULT.FAILED_NOTFOUND_ID)
			{
				UI.MessageBox("LOGIN_WRONG_ID");
			}
			else if (response.result == PKS_BC_USER_LOGIN.RESULT.FAILED_CREATE_ACCOUNT)
			{
				UI.MessageBox("LOGIN_FAILED_CREATE_ACCOUNT");
			}
			else if (response.result == PKS_BC_USER_LOGIN.RESULT.BAD_WORD)
			{
				UI.MessageBox("BARRACK_CREATE_FAILED_BAD_WORD");
			}
			else if (response.result == PKS_BC_USER_LOGIN.RESULT.SERVER_NOT_OPEN)
			{
				UI.MessageBox("SERVER_NOT_OPEN");
			}
			else
			{
				UI.MessageBox("LOGIN_FAILED_UNKNOWN");
			}
			return true;		
		}

		public static bool OnCreateCharacter(System.IO.MemoryStream stream)
		{
			PKS_BC_CREATE_CHARACTER response = m_protocol.OnMessageParse<PKS_BC_CREATE_CHARACTER>(stream);
			
			// On OK the new character is selected and connects at once to channel 1. The wait is
			// not released here; Request_ConnectToZone shows its own, which OnConnectToZone
			// clears.
			if (response.result == PKS_BC_CREATE_CHARACTER.Result.OK)
			{
				m_list_character.Add(response.character);
				PLAYER.current_character_uid = response.character.uid;
				BARRACK_REQ.Request_ConnectToZone(1, response.character.uid);
				UI.DelayReflushUIMsg delay = new UI.DelayReflushUIMsg(UI.DelayType.NOTIFY_SDK_CREATE);
				UI.DelayReflushQue.Enqueue(delay);
			}
			else if (response.result == PKS_BC_CREATE_CHARACTER.Result.FAILED_EXIST_ID)
			{
				UI.ReleaseWait();		
				UI.MessageBox("BARRACK_CREATE_FAILED_EXISTNAME");
			
			}
			else if (response.result == PKS_BC_CREATE_CHARACTER.Result.FAILED_BAD_WORD)
			{
				UI.ReleaseWait();		
				UI.MessageBox("BARRACK_CREATE_FAILED_BAD_WORD");
			}
			else
			{
				UI.ReleaseWait();	
				UI.MessageBox("BARRACK_CREATE_FAILED_KNOWN");
			}
			return true;		
		}

		public static bool OnDeleteCharacter(System.IO.MemoryStream stream)
		{
			// Released before parsing, so it clears on every result.
			UI.ReleaseWait();		
			PKS_BC_DELETE_CHARACTER response = m_protocol.OnMessageParse<PKS_BC_DELETE_CHARACTER>(stream);
			if (response.result == PKS_BC_DELETE_CHARACTER.Result.OK)
			{
				int last_uid = 0;
				
				// Breaking right after Remove ends the loop before the enumerator moves on, which
				// would otherwise throw because the list changed.
				foreach(var info in m_list_character)
				{
					if (info.uid == response.deleted_char_uid)
					{
						m_list_character.Remove(info);
						break;
					}
				}
				
				// Selection and the saved last character reset to 0 after any deletion, whichever
				// character was removed.
				PLAYER.current_character_uid = last_uid;
				CFG.last_play_character_uid = last_uid;
			}
			else if (response.result == PKS_BC_DELETE_CHARACTER.Result.FAILED_NOTFOUND_UID)
			{
				UI.MessageBox("BARRACK_REMOVE_FAILED_NOEXIST");
			}
			return true;		
		}
		
		public static bool OnConnectToZone(System.IO.MemoryStream stream)
		{
			PKS_BC_TO_ZONE response = m_protocol.OnMessageParse<PKS_BC_TO_ZONE>(stream);
			if (response.result == PKS_BC_TO_ZONE.RESULT.OK)
			{
				// The zone address and temporary credential are stored before connecting, and
				// OnConnectedZone runs once the zone connection is made.
				HOST.current_server_ip = response.ip;
				HOST.zone_port = response.port;
				PLAYER.CAPTCHA = response.tempmima;
				
				UI.ReleaseWait();
				NET.m_protocol.ConnectToZoneServer(OnConnectedZone);
			}
			else if (response.result == PKS_BC_TO_ZONE.RESULT.WAIT)
			{
			// WAIT keeps the client in a waiting state.
			UI.Wait(false, null);
			}
			else if (response.result == PKS_BC_TO_ZONE.RESULT.ALREADY_LOGIN)
			{
				UI.ReleaseWait();
				UI.MessageBox("ALREADY_LOGIN");
			}
			else if (response.result == PKS_BC_TO_ZONE.RESULT.SERVER_CLOSE)
			{
				UI.ReleaseWait();
				UI.MessageBox("SERVER_CLOSE");
			}
			else if (response.result == PKS_BC_TO_ZONE.RESULT.FULL)
			{
				UI.ReleaseWait();
				// The queue position is shown in the wait panel, and OnReflushWaitPage updates it
				// later.
				WaitCount = response.currentlinenum;
				Panel_MessageWait panel = UI.GetPanel<Panel_MessageWait>();
				panel.Init(WaitCount);
				panel.SetVisible(true);
			}
			return true;		
		}

		internal static void OnConnectedZone()
		{
			// The XML wait runs as a coroutine on ResManager's instance, because a static class
			// cannot start one.
			ResManager.inst.StartCoroutine(ResManager.inst.WaitParseXMLDone());
		}
		
		/// <summary>
		/// Bubble sort ascending by order. It swaps only on strictly lower order, so equal orders
		/// keep their relative positions; for example, orders 3, 1, 2 become 1, 2, 3.
		/// </summary>
		private static void SortAnnounceByOder(List<AnnounceInfo> list)
		{
			for (int i = list.Count -1; i >= 1; --i)
			{
				for (int j = 0; j < i; j++)
				{
					if(list[j+1].order < list[j].order )
					{
						AnnounceInfo tmp = list[j];
						list[j]= list[j+1];
						list[j+1] = tmp;
					}
						
				}
			}
		}

		public static bool OnReflushWaitPage(System.IO.MemoryStream stream)
		{
			UI.ReleaseWait();
			
			PKS_BC_WAIT_QUEUE pks = m_protocol.OnMessageParse<PKS_BC_WAIT_QUEUE>(stream);
			WaitCount = pks.num;
			// WaitCount is always updated; the panel is redrawn only while it is visible.
			if(UI.IsPanelVisible<Panel_MessageWait>())
				UI.GetPanel<Panel_MessageWait>().Init(WaitCount);
			return true;
		}
		
		public static bool OnRecLastLoginServer(System.IO.MemoryStream stream)
		{
			UI.ReleaseWait();
	
				PKS_BC_LAST_MAIN_IDS pks = m_protocol.OnMessageParse<PKS_BC_LAST_MAIN_IDS>(stream);
			
				Queue<int> recentQueue = ServerManager.Instance.RecentList;
				// The cached recent list is replaced with the server's ids in the order received.
				recentQueue.Clear();
				
				for (int i = 0; i < pks.lastMainIds.Count; ++i)
				{
					recentQueue.Enqueue(pks.lastMainIds[i]);
				}
			
				// Only reacts while the login panel is visible. Both branches open the server
				// list, and a non-empty recent list is prepared first.
				if(UI.IsPanelVisible<Panel_Login>())
				{
					if(recentQueue.Count < 1)
					{
						Panel_ServerList panel = UI.GetPanel<Panel_ServerList>();
						panel.InitUI();
						panel.SetVisible(true);
					}
					else
					{
						ServerManager.Instance.InitRecentList();
	
						Panel_ServerList panel = UI.GetPanel<Panel_ServerList>();
						panel.InitUI();
						panel.SetVisible(true);
					
					}
				}
			
			return true;	
		}
		#endregion
	} // class BARRACK_RES
} // class NET
