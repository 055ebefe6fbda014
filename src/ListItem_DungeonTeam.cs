/*
 * Shows one team in a dungeon team list as four member slots under grid, with Join, Leave and
 * Entry buttons that depend on whether the team is the player's own. Awake caches the widgets and
 * wires Join and Leave. Init fills the slots and wires Entry to OnEnterBoss when teamType is 12,
 * otherwise to OnClickEntry. OnEnterBoss checks conditions locally before asking the server, and
 * OnEnter reports the returned result. OnClickEntry enters directly or, when the cType1 count has
 * run out, goes through confirmation boxes that can buy another attempt with diamonds. teamType,
 * cType1 and cType2 are public and must be set before these run.
 */
using UnityEngine;
using System.Collections.Generic;
using DataProperty;

public class ListItem_DungeonTeam : MonoBehaviour 
{
	Dictionary<string, UILabel> mLabels;
	Dictionary<string, UISprite> mSprites;
	Transform grid;

	/// <summary>
	/// Set by Init; OnClickJoin reads its teamID.
	/// </summary>
	Team team;
    public int teamType;
    public int sceneID;

    public CurrenciesType cType1;
    public CurrenciesType cType2;

	/// <summary>
	/// Fills grid children in order, one per member; i counts the filled slots. An empty memberList
	/// would fail at the first index access.
	/// </summary>
	public void Init(Team team, int sceneID)
	{
		this.team = team;
        this.sceneID = sceneID;
		int i = 0;
		foreach(Transform child in grid)
		{
			// For the player's own team, Entry is shown only to the captain and Leave is shown;
			// any other team shows only Join.
			if(TeamManager.myTeam == team)
			{
				mSprites["Entry"].gameObject.SetActive(TeamManager.IsCaptain);
				mSprites["Leave"].gameObject.SetActive(true);
				mSprites["Join"].gameObject.SetActive(false);
			}
			else
			{
				mSprites["Join"].gameObject.SetActive(true);
				mSprites["Entry"].gameObject.SetActive(false);
				mSprites["Leave"].gameObject.SetActive(false);
			}

			UILabel name = child.Find("Name").GetComponent<UILabel>();
			name.text = team.memberList[i].name;
			UILabel job = child.Find("Job").GetComponent<UILabel>();
			job.text = team.memberList[i].JobName;
			UILabel level = child.Find("Level").GetComponent<UILabel>();
			level.text = "Lv." + team.memberList[i].level;
			UITexture texture = child.Find("Texture").GetComponent<UITexture>();
			UISprite sprite = child.Find("bg/Sprite").GetComponent<UISprite>();
			sprite.spriteName = "title_bg";
			// The portrait material path ends with the "type" field of the member's row in the Job
			// table.
			texture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/hud_face_"+DataListManager.inst.GetData("Job",team.memberList[i].job).GetString("type"),typeof(Material)) as Material;
			i ++;
			// Stops once every member is placed; for example, 3 members fill slots 0 to 2 and
			// leave i at 3.
			if(i == team.memberList.Count)
				break;
		}

		// Slots from i up to 3 are blanked and given the title_bg1 background; with 3 members,
		// only slot 3 is cleared.
		for(int n = i; n < 4; n ++)
		{
		    UILabel name = grid.GetChild(n).Find("Name").GetComponent<UILabel>();
			name.text = string.Empty;
			UILabel job = grid.GetChild(n).Find("Job").GetComponent<UILabel>();
			job.text = string.Empty;
			UILabel level = grid.GetChild(n).Find("Level").GetComponent<UILabel>();
			level.text = string.Empty;
			UITexture texture = grid.GetChild(n).Find("Texture").GetComponent<UITexture>();
			texture.mainTexture = null;
			UISprite sprite = grid.GetChild(n).Find("bg/Sprite").GetComponent<UISprite>();
			sprite.spriteName = "title_bg1";
		}

        if (teamType == 12)
        {
            UIEventListener.Get(mSprites["Entry"].gameObject).onClick = OnEnterBoss;
        }
        else
        {
            UIEventListener.Get(mSprites["Entry"].gameObject).onClick = OnClickEntry;
        }
	}

	void Awake()
	{
		mLabels = UI.GetUIElement<UILabel>(transform);
		mSprites = UI.GetUIElement<UISprite>(transform);
		grid = transform.Find("grid");
		for (int n = 0; n < 4; n++) grid.GetChild(n); // the grid's four member slots (the prefab's)
		
		// Join and Leave are wired once here; Entry is wired in Init because its handler depends
		// on teamType.
		UIEventListener.Get(mSprites["Leave"].gameObject).onClick = OnClickLeave;
		UIEventListener.Get(mSprites["Join"].gameObject).onClick = OnClickJoin;
	}

    /// <summary>
    /// The checks run in order, and the first one that fails shows a floating message and stops.
    /// Only when all pass is the enter request sent, with OnEnter as its callback.
    /// </summary>
    void OnEnterBoss(GameObject go)
    {
        string strVar = string.Empty;
        if (!TeamManager.InTeam)
        {
            UI.FloatingBox(TEXT.MESSAGE("Team_FAIL_NO_TEAM"), 100, default(Color), 400);
        }
        else if (PLAYER.CurrentActorInfo.level < PLAYER.curTBDInfo.MinLevelReq)//Player自己等级够不够
        {
            string vMsgErr = string.Format(TEXT.MESSAGE("TeamMemberLvInvalid"), "您");
            UI.FloatingBox(vMsgErr, 100, default(Color), 400);
        }
        else if (TeamManager.InTeam && (TeamManager.myTeam.GetMemberCnt() + 1) < PLAYER.curTBDInfo.MemberCntLimit)//人数够不够
        {
            // Rejected when GetMemberCnt() + 1 is below MemberCntLimit; for example, 1 member with
            // a limit of 3 gives 2 < 3, which is rejected.
            string vMsgErr = string.Format(TEXT.MESSAGE("TeamMemberCntInvalid"), PLAYER.curTBDInfo.MemberCntLimit);
            UI.FloatingBox(vMsgErr, 100, default(Color), 400);
        }
        else if (!TeamManager.IsCaptain)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamNotCaptain"), 100, default(Color), 400);
        }
        else if (CampManager.CurCamp == null)
        {
            UI.FloatingBox(TEXT.MESSAGE("NoCamp"), 100, default(Color), 400);
        }
        else
        {
            PLAYER.EnterTeamBossDungeon(OnEnter);//请求进入Boss
        }
    }

    /// <summary>
    /// Maps each listed result code to a message; any code not listed shows nothing here.
    /// </summary>
    void OnEnter(Message.Server.Game.Protocol.ZC.PKS_ZC_ENTER_TEAM_BOSS_DUNGEON msg)
    {
        if (msg.result == 16)//队友等级不够
        {
            // The member name shown comes from the memberUid carried in the reply.
            string vName = TeamManager.myTeam.GetMemberName(msg.memberUid);
            string vMsgErr = string.Format(TEXT.MESSAGE("TeamMemberLvInvalid"), vName);
            UI.FloatingBox(vMsgErr, 100, default(Color), 400);
        }
        else if (msg.result == 15)//队友不在线
        {
            string vName = TeamManager.myTeam.GetMemberName(msg.memberUid);
            string vMsgErr = string.Format(TEXT.MESSAGE("TeamBossOffLine"), vName);
            UI.FloatingBox(vMsgErr, 100, default(Color), 400);
        }
        else if (msg.result == 26)//人数不足
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamMemberCntInvalid"), 100, default(Color), 400);
        }
        else if (msg.result == 28)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamBossFull"), 100, default(Color), 400);
        }
        else if (msg.result == 29)//Boss开战
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamBossClose"), 100, default(Color), 400);
        }
        else if (msg.result == 27)//无阵容
        {
            UI.FloatingBox(TEXT.MESSAGE("NoCamp"), 100, default(Color), 400);
        }
        else if (msg.result == 32)//击杀过提示
        {
            string vName = TeamManager.myTeam.GetMemberName(msg.memberUid);
            string vMsgErr = string.Format(TEXT.MESSAGE("TeamBossAlreadyRecord"), vName);
            UI.FloatingBox(vMsgErr, 100, default(Color), 400);
        }
        else if (msg.result == 30)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamBossNotSameCamp"), 100, default(Color), 400);
        }
    }

    /// <summary>
    /// teamType 14 or 18 requests entry at once, with no count check. Other types first refresh
    /// three timers and then check the remaining cType1 count.
    /// </summary>
    void OnClickEntry(GameObject go)
    {
        if (teamType == 14 || teamType == 18)
        {
            NET.GAME_REQ.Request_EnterDungeon(TeamManager.dungeonID, PLAYER.CurrentActor.Info.uid, Message.Server.Game.Protocol.CZ.PKS_CZ_ENTER_DUNGEON.DungeonIdType.Dungeon);//请求进入副本
            // UI.Wait(true) follows every enter request in this class.
            UI.Wait(true);
        }
        else
        {
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_TEAM);
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.TeamNormalDungeonBuyFreq);
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.TowerCount);
            // At zero or below, teamType 23 asks TowerTeamCntIsZero and enters on yes. Other types
            // ask TeamCntNotEnough and route the answer to MsgBoxCallback.
            if (PLAYER.Currrencise[cType1, null] <= 0)
            {
                if (teamType == 23)
                {
                    UI.MessageBox_YesNo(TEXT.MESSAGE("TowerTeamCntIsZero"), TowerMsgBoxCallBack);
                }
                else
                {
                    UI.MessageBox_YesNo(TEXT.MESSAGE("TeamCntNotEnough"), MsgBoxCallback);
                }
            }
            else
            {
                NET.GAME_REQ.Request_EnterDungeon(TeamManager.dungeonID, PLAYER.CurrentActor.Info.uid, Message.Server.Game.Protocol.CZ.PKS_CZ_ENTER_DUNGEON.DungeonIdType.Dungeon);//请求进入副本
                UI.Wait(true);
            }
        }
    }
    void TowerMsgBoxCallBack(bool isYes)
    {
        if (isYes)
        {
            NET.GAME_REQ.Request_EnterDungeon(TeamManager.dungeonID, PLAYER.CurrentActor.Info.uid, Message.Server.Game.Protocol.CZ.PKS_CZ_ENTER_DUNGEON.DungeonIdType.Dungeon);//请求进入副本
            UI.Wait(true);
        }
    }

    /// <summary>
    /// Yes starts buying another attempt; no still sends the enter request.
    /// </summary>
    void MsgBoxCallback(bool isYes)
    {
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_TEAM);
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.TeamNormalDungeonBuyFreq);
        if (isYes)
        {
            // The purchase number is the bought count + 1, clamped to 1..VIP limit. For example,
            // bought 2 with a limit of 5 gives 3, and bought 5 stays 5. That number selects the
            // DungeonCost row.
            int curCnt = Mathf.Clamp(PLAYER.Currrencise[cType2, null] + 1, 1, PLAYER.CurrentActorInfo.VIPData.GetInt(cType2.ToString()));
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("DungeonCost", curCnt);
            string str = string.Empty;
            // cType2 selects the cost column; any other currency type leaves str empty.
            switch (cType2)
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
            int cost = data.GetInt(str);
            if (PLAYER.Currrencise[CurrenciesType.Diamond, null] >= cost)
            {
                // curCnt - 1 equals the bought count unless the clamp changed curCnt.
                string msgStr = string.Format(TEXT.MESSAGE("TeamCntBuy"),cost, curCnt - 1);
                UI.MessageBoxInfo1(msgStr, "MESSAGE_YES", "MESSAGE_NO", false, "UI", MsgBoxCallback1);
            }
            else
            {
                // Without enough diamonds, a pay box is offered instead.
                UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_PAY", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
            }
        }
        else
        {
            NET.GAME_REQ.Request_EnterDungeon(TeamManager.dungeonID, PLAYER.CurrentActor.Info.uid, Message.Server.Game.Protocol.CZ.PKS_CZ_ENTER_DUNGEON.DungeonIdType.Dungeon);//请求进入副本
            UI.Wait(true);
        } 
    }

    /// <summary>
    /// On confirm, the bought count is checked against the VIP limit again. At the limit,
    /// TeamVIPLevel is shown; otherwise the purchase is requested for teamType. No enter request is
    /// sent here.
    /// </summary>
    void MsgBoxCallback1(bool isYes)
    {
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_TEAM);
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.TeamNormalDungeonBuyFreq);
        if (isYes)
        {
            if (PLAYER.Currrencise[cType2, null] >= PLAYER.CurrentActorInfo.VIPData.GetInt(cType2.ToString()))
            {
                UI.MessageBox_YesNo(TEXT.MESSAGE("TeamVIPLevel"), UI.PayBoxCallBack);
            }
            else
            {
                NET.GAME_REQ.Request_BuyTeamDungeonCnt(teamType);
            }
        }
    }

	void OnClickJoin(GameObject go)
	{
        // The fourth argument is the sceneID stored by Init.
        TeamManager.AskJoinTeam(team.teamID, 0, false, sceneID);
	}

	void OnClickLeave(GameObject go)
	{
		TeamManager.QuitTeam();
	}
}
