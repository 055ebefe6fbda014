/*
 * Client-side singleton that keeps family dungeon state per dungeon id, reward previews, damage
 * rankings and battle members, and drives the panels and server requests around them. Request
 * methods send through NET.GAME_REQ, often showing a wait indicator, and the matching OnRec
 * methods release that wait and open or refresh a panel. UpdateState derives Lock, UnLock and
 * Processing in PLAYER.TotalDungeonInfo from RestBlood values in Infos. Several members index each
 * dictionary with the other's keys, so both must hold the same ids or the indexers throw. CurId
 * selects the dungeon that the current-dungeon methods act on, so it must be set before they run,
 * and Reset clears it along with all per-dungeon state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DataProperty;

public class FamilyDungeonManager 
{
	/// <summary>
	/// Per-dungeon record stored in Infos under its ID. InitReward fills its four reward lists from
	/// the preview config.
	/// </summary>
	public class FamilyDungeonInfo
	{
		public int ID ;
		// greater than 0 mean the n level dungeon is not unlock, zero means it is unlock, less than zero means Invalid
		public int RestBlood = -1;
		public int MaxBlood = -1;
		/// <summary>
		/// OnRecGetReward sets this to true for CurId, and RedEvent reads it.
		/// </summary>
		public bool RewardGot = false;
		//Record of top player and family
		public ulong MTotalDamage = 0;
		public ulong MSingleDamage = 0;
		public int BattleMemCnt = 0;
		public String FastPassFamilyName = String.Empty;
		public String SingleTopDamangeName = String.Empty;
		public String TotalTopDamageName = String.Empty; 
		//Rewards Preview for detailed chart
		public List<PLAYER.RewardInfo> FirPassReward = new List<PLAYER.RewardInfo>();
		public List<PLAYER.RewardInfo> TopTenReward = new List<PLAYER.RewardInfo>();
		public List<PLAYER.RewardInfo> KillBossReward = new List<PLAYER.RewardInfo>();
		public List<PLAYER.RewardInfo> NormalPassReward = new List<PLAYER.RewardInfo>();

		public FamilyDungeonInfo(int id)
		{
			ID = id;
		}
	}

	/// <summary>
	/// One ranking row, used for the single and total damage rankings and for the members of the
	/// current battle.
	/// </summary>
	public class DamageInfo
	{
		public String Name ;
		public int Rank ;
		public String Hud;
		public ulong Damage;
		public int Camp;
		public int Uid;
	}

	public class PassFamilyInfo
	{
		public int Rank;
		public String FamilyName ;
		public String CheifName ;
		public int CheifUid ;
		public DateTime PassTime ;
	}
	#region base
	/// <summary>
	/// Keyed by dungeon id, with the same ids as the family dungeon table in
	/// PLAYER.TotalDungeonInfo.
	/// </summary>
	public Dictionary<int, FamilyDungeonInfo> Infos = new Dictionary<int, FamilyDungeonInfo> ();
	public List<PLAYER.RewardInfo> FirPassReward = new List<PLAYER.RewardInfo>() ;
	public List<PLAYER.RewardInfo> TopTenReward = new List<PLAYER.RewardInfo>() ;
	/// <summary>
	/// ShowKillBoss hands this list to the victory panel together with KillBossExp and
	/// KillBossGold.
	/// </summary>
	public List<PLAYER.RewardInfo> KillBossReward = new List<PLAYER.RewardInfo>() ;
	public List<PLAYER.RewardInfo> NormalPassReward = new List<PLAYER.RewardInfo>() ;
	//Cur Dungeon
	public int CurId = -1;
	// Record the kill boss information
	public int KillBossExp = 0;
	public int KillBossGold = 0;
	/// <summary>
	/// Total number of rows in the family damage ranking. RequestFamilyDamageHistory stops paging
	/// once TotalDamage holds this many, and RequestFamilyDamageRank sets it back to 0.
	/// </summary>
	public int TotalDamageRankCnt = 0;
	/// <summary>
	/// When set, ShowLeaveReward makes the result panel request a revive on finish instead of
	/// confirming the leave, and then clears the flag so it applies only once.
	/// </summary>
	public bool LeaveFromRevive = false;
	public int CurDead = 0;
	public Dictionary<int, DamageInfo> SingleDamage = new Dictionary<int, DamageInfo>();
	public Dictionary<int, DamageInfo> TotalDamage = new Dictionary<int, DamageInfo>();
	//The Pass Family Rank
	public Dictionary<int, PassFamilyInfo> PassedFamily = new Dictionary<int, PassFamilyInfo>();

	public DamageInfo MSingleHis = new DamageInfo();
	public DamageInfo MFamilyHis = new DamageInfo();

	private static FamilyDungeonManager mInst = null;
	/// <summary>
	/// Created on first access and reused afterwards.
	/// </summary>
	public static FamilyDungeonManager Inst
	{
		get{
			if(mInst == null)
			{
				mInst = new FamilyDungeonManager();
			}
			return mInst;
		}
	}

    public bool RedEvent { 
        get {
            // True when any family dungeon is unlocked, its reward is unclaimed and the family
            // dealt damage there. The loop stops at the first match.
            bool ret = false; 
            foreach (var id in Infos.Keys)
            {
                DungeonInfo dInfo = PLAYER.TotalDungeonInfo[(int)DungeonType.FamilyDungeon][id];
                if (dInfo.DungeonStat == DungeonInfo.Stat.UnLock && !Infos[id].RewardGot && Infos[id].MTotalDamage > 0)
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }
    }

	#endregion

	#region Requset and Reply message from server
	public void UpdateState()
	{
        // Runs as a reply handler, so it clears the wait indicator first. Stats are only raised
        // here and never set back to Lock, which only ResetDungeonState does.
        UI.ReleaseWait();
        Dictionary<int, bool> passDic = new Dictionary<int, bool>();
        foreach (var id in Infos.Keys)
        {
            DungeonInfo dInfo = PLAYER.TotalDungeonInfo[(int)DungeonType.FamilyDungeon][id];
            if (Infos[id].RestBlood == 0)
            {
                dInfo.DungeonStat = DungeonInfo.Stat.UnLock;
                passDic.Add(id,true);              
            }
        }

        // For example, if dungeons 1 and 2 are passed with 1 leading to 2 and 2 leading to 3, then
        // 3 becomes Processing. A passed dungeon with no next id ends the search.
        int maxUnlock = -1;
        foreach (var id in passDic.Keys)
        {
            DungeonInfo dInfo = PLAYER.TotalDungeonInfo[(int)DungeonType.FamilyDungeon][id];
            int nextDungeonId = dInfo.NextDungeonID;
            if (nextDungeonId > 0)
            {
                if (passDic.ContainsKey(nextDungeonId) == false)
                {
                    maxUnlock = nextDungeonId;
                    break;
                }
            }else 
            {
                break;
            }
        }

        if (passDic.Count > 0)
        {
            if (maxUnlock != -1)
            {
                DungeonInfo tmp = PLAYER.TotalDungeonInfo[(int)DungeonType.FamilyDungeon][maxUnlock];
                tmp.DungeonStat = DungeonInfo.Stat.Processing;
            }
        }
        else if (passDic.Count == 0)
        {
            DungeonInfo dInfo = PLAYER.GetBeginingDungeon((int)DungeonType.FamilyDungeon);
            if (dInfo != null)
            {
                dInfo.DungeonStat = DungeonInfo.Stat.Processing;
            }
        }
        RedEventManager.inst.EventDic[RedEventManager.EventType.FamilyDungeonRefresh].Changed = true;
	}

    public void UpdateNextDungeon()
    {
        // Marks the current dungeon as passed on the client and re-derives every stat. CurId must
        // be a key in Infos.
        Infos[CurId].RestBlood = 0;
        UpdateState();
    }

	//Query the information of family dungeon
	public void RequesetFamilyDungeonInfo()
	{
        // Shows the list panel straight away. OnRecFamilyDungeonInfo shows it again when the reply
        // arrives.
        UI.Wait(true, null);
        NET.GAME_REQ.Request_FamilyDungeonInfo();
        Panel_FamilyDungeonItem ui = UI.GetPanel<Panel_FamilyDungeonItem>();
        ui.SetVisible(true, false);
        ui.Init();
	}
	public void OnRecFamilyDungeonInfo()
	{
        UI.ReleaseWait();
        if (UI.IsPanelVisible<Panel_Camp>())
        {
            UI.GetPanel<Panel_Camp>().SetVisible(false, false);
        }

        Panel_FamilyDungeonItem ui = UI.GetPanel<Panel_FamilyDungeonItem>();
        ui.SetVisible(true, false);
        // Closing the dungeon list reopens the camp panel, hidden above, on its family page.
        ui.OnCloseEvent = ShowFamilyPage;
        ui.Init();
	}

    private void ShowFamilyPage()
    {
        //Family
        Panel_Camp campUI = UI.GetPanel<Panel_Camp>();
        campUI.Init(1);
        campUI.SetVisible(true, false);

    }

    public void InitReward()
    {
        // Type 1 rows go to kill-boss rewards, 2 to normal pass, 3 to top ten and 4 to first pass,
        // and any other type is ignored. Entries are appended without clearing, so each call adds
        // to the existing lists, and every DungeonId must already be in Infos.
        DataList list = DataListManager.inst.GetDataList("FamilyDungeonPreview");
		foreach (Data d in list.AllData.Values)
        {
			int dungeonId = d.GetInt("DungeonId");
			int type = d.GetInt("Type");
            List<string> rewards = new List<string>();
			PLAYER.GetRewardList(rewards, d, "Reward");
            foreach (var str in rewards)
            {
				PLAYER.RewardInfo info = PLAYER.ParseReward(str);
                if (type == 1)
                {
                    Infos[dungeonId].KillBossReward.Add(info);
                }
                else if (type == 2)
                {
                    Infos[dungeonId].NormalPassReward.Add(info);
                }
                else if (type == 3)
                {
                    Infos[dungeonId].TopTenReward.Add(info);
                }
                else if (type == 4)
                {
                    Infos[dungeonId].FirPassReward.Add(info);
                }
            }
        }
    }

	public bool CanBuyCnt
	{
		get{
			// Config row 1 controls this, and the result is true only when ShowAdd is exactly the
			// lowercase string "true".
			Data d = DataListManager.inst.GetData("FamilyDungeonConfig",1); 
			String strShow = d.GetString("ShowAdd");
			if( strShow == "true")
			{
					return true;
			}
			return false;
		}
	}

	public bool IsFamilyLevelUnlock(int familyLevel,out int level)
	{
		// The level output is always set. For example, with OpenLevel 5, a family level of 5
		// unlocks and a level of 4 does not.
		Data d = DataListManager.inst.GetData("FamilyDungeonConfig",1); 
		level = d.GetInt("OpenLevel");
		if(familyLevel >= level)
		{
			return true;
		}
		return false;
	}

	public bool IsActorLevelUnlock(out int level)
	{
		bool unlock = Util.Verification.Verify(Util.ConditionsFuncList.FunctionFamilyDungeon, PLAYER.CurrentActor, null);
		// The level output is the configured limit, filled in whether or not the check passed.
		level = Util.Verification.GetLimitLevel(Util.ConditionsFuncList.FunctionFamilyDungeon);
		return unlock;
	}

	public void RequestReward(int id)
	{
		NET.GAME_REQ.Request_FamilyDungeonReward(id);
	}
 
	public void OnRecGetReward( List<PLAYER.RewardInfo> firPass, List<PLAYER.RewardInfo> topTen, List<PLAYER.RewardInfo> normal)
	{

        // The monster model in the entry panel is hidden while the reward panel shows, and closing
        // that panel calls SetMonsterEnable to restore it.
        if (UI.IsPanelVisible<Panel_FamilyDungeonEntry>())
        {
            var entryPannel = UI.GetPanel<Panel_FamilyDungeonEntry>();
			entryPannel.HideMonsterObj(false);
        }

		Panel_FamilyDungeonRewardReceive panel = UI.GetPanel<Panel_FamilyDungeonRewardReceive> ();
		panel.SetVisible (true, false);
		panel.Init (firPass, topTen, normal);
		panel.OnCloseEvent = SetMonsterEnable;
		// Marks the reward as claimed for CurId, which RedEvent reads.
		Infos [CurId].RewardGot = true;
        RedEventManager.inst.EventDic[RedEventManager.EventType.FamilyDungeonRefresh].Changed = true;
	}

    private void SetMonsterEnable()
    {
        UI.GetPanel<Panel_FamilyDungeonEntry>().RecoveryModel();
    }

	public void ShowRewardPreview()
	{
		Panel_FamilyDungeonRewardPreview ui = UI.GetPanel<Panel_FamilyDungeonRewardPreview> ();
		ui.SetVisible (true, false);
		// Only three of the dungeon's four lists are shown, and the kill-boss rewards are left
		// out.
		ui.Init (Infos[CurId].FirPassReward,Infos[CurId].TopTenReward,Infos[CurId].NormalPassReward);
	}

	public int FirPassShowCnt
	{
		get{
			// This and the neighbouring display counts read config row 1 again on every access.
			Data d = DataListManager.inst.GetData("FamilyDungeonConfig",1);
			return d.GetInt("FirstWinViewNum");
		}
	}

	public int SingleShowCnt
	{
		get{
			Data d = DataListManager.inst.GetData("FamilyDungeonConfig",1);
			return d.GetInt("SingleDamageViewNum");
		}
	}

	public int CntPerPage
	{
		get{
			Data d = DataListManager.inst.GetData("FamilyDungeonConfig",1);
			return d.GetInt("AccumulateDamageViewNum");
		}
	}

	public void RequestFastPassHistory()
	{
		NET.GAME_REQ.Request_FamilyDungeonFastPassHis(CurId);
	}

	public void RequestSingleDamageHistory()
	{
		NET.GAME_REQ.Request_FamilyDungeonSingleHis(CurId);
	}
	
	public void RequestFamilyDamageRank()
	{
		// Starts a fresh ranking from page 0 and drops the rows held before. This first page shows
		// no wait indicator.
		TotalDamageRankCnt = 0;
		TotalDamage.Clear();
		NET.GAME_REQ.Request_FamilyDungeonFamilyDamageHis(CurId,0);
	}

	public void RequestFamilyDamageHistory()
	{
		// Pages hold 20 rows. With 45 rows loaded and 100 in total, page 45 / 20 = 2 is requested.
		// While TotalDamageRankCnt is still 0, nothing is sent.
		int idPerReq = 20;
		if(TotalDamage.Count >= TotalDamageRankCnt){ return; }
		int nextShowId =TotalDamage.Count / idPerReq;
        UI.Wait(true, null);
        NET.GAME_REQ.Request_FamilyDungeonFamilyDamageHis(CurId, nextShowId);
	}

	public void OnRecFastPassHis()
	{
        // All three history replies refresh the same Panel_Ranks.
        UI.ReleaseWait();
		Panel_Ranks rank = UI.GetPanel<Panel_Ranks> ();
		rank.Refresh ();
	}

	public void OnRecSingleDamageHis()
	{
        UI.ReleaseWait();
		Panel_Ranks rank = UI.GetPanel<Panel_Ranks> ();
		rank.Refresh ();
	}

	public void OnRecFamilyDamageHis()
	{
        UI.ReleaseWait();
		Panel_Ranks rank = UI.GetPanel<Panel_Ranks> ();
		rank.Refresh ();
	}
	//Battle Member
	public int BattleTotalCnt
	{
		get{
			int total = 0;
			Data d = DataListManager.inst.GetData("FamilyDungeonConfig",1);
			total = d.GetInt("BattleTotalCnt");
			return total;
		}
	}

	public void RequestEnterBattle(int id)
	{
		NET.GAME_REQ.Request_FamilyDungeonEnter(id);
	}
	#endregion

	#region Entrence of family dungeon

	public bool IsInFamilyDungeon()
	{
		// True only in dungeon mode, with the Dungeon resource mode, inside a dungeon of the
		// family type.
		if(PLAYER.IsInDungeonMode())
		{
			if(PLAYER.DungeonResMode == PLAYER.DungeonMode.Dungeon)
			{
				if(PLAYER.CurDungeonInfo.DungeonType == (int)DungeonType.FamilyDungeon)
				{
					return true;
				}
				return false;
			}
		}
		return false;
	}

	public void ResetDungeonState()
	{
		// Puts every family dungeon back to Lock, restores the -1 blood sentinel and marks rewards
		// unclaimed. Infos must contain every key of the table.
		foreach(int key in PLAYER.TotalDungeonInfo[(int)DungeonType.FamilyDungeon].Keys)
		{
			PLAYER.TotalDungeonInfo[(int)DungeonType.FamilyDungeon][key].DungeonStat = DungeonInfo.Stat.Lock;
            Infos[key].RestBlood = -1;
            Infos[key].MaxBlood = -1;
			Infos[key].RewardGot = false;
		}
	}

	public void ResetBattleInfo()
	{
		LeaveFromRevive = false;
		// After this, methods that index Infos by CurId need CurId set again.
		CurId = -1;
		BattleMem.Clear();
		BattleMemHis.Clear();
	}

	public void Reset()
	{
		ResetBattleInfo();
		ResetDungeonState();
	}

	/// <summary>
	/// Members of the current battle. SortBattleRank ranks its values.
	/// </summary>
	public Dictionary<int, DamageInfo> BattleMem = new Dictionary<int, DamageInfo>(); 
	public List<DamageInfo> BattleMemHis = new List<DamageInfo>();

	public void UpdateBattleInfo(int id)
	{
		Panel_FamilyDungeonList pa = UI.GetPanel<Panel_FamilyDungeonList>();
		pa.SetVisible(true,false);
		List<DamageInfo> topBattleRank = SortBattleRank();
		// The list panel gets the actor's camp, the member history, the top three by damage, and
		// this dungeon's member count and single damage.
		pa.UpdateInfo((int)PLAYER.CurrentActorInfo.Camp,BattleMemHis,topBattleRank,Infos[id].BattleMemCnt,Infos[id].MSingleDamage);
	}

	private void ResetAuto()
	{
		// Turns off auto-hunt mode and also resets auto when the player info panel still reports
		// auto hunting.
		PLAYER.DisableAutoHuntMode();
		if(UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt())
		{
			PLAYER.ResetAuto(false); 
		}
	}

	//Return the top 3 info
	private List<DamageInfo> SortBattleRank()
	{
		// Orders the members by Damage, highest first, and keeps up to three. For example, damages
		// 50, 90, 20 and 70 give 90, 70 and 50, while two members give two rows. List.Sort is
		// unstable, so members with tied damage may come in either order.
		List<DamageInfo> retRank = new List<DamageInfo> ();
		List<DamageInfo> rank = new List<DamageInfo> ();
		foreach (DamageInfo dif in BattleMem.Values) {
			rank.Add (dif);
		}

		rank.Sort ((damage1, damage2) => {
						if (damage1.Damage < damage2.Damage)		return 1;
						else if (damage1.Damage == damage2.Damage)	return 0;
						else 										return -1;
				});
		int cnt = rank.Count > 3 ? 3 : rank.Count;
		for (int rankIdx=0; rankIdx*1<cnt; rankIdx++) {
			DamageInfo info = null;
			if(rank.Count <= rankIdx)
			{
				info = new DamageInfo();
				info.Name = string.Empty;
				info.Damage = 0;
				info.Camp = 0;
			}else
			{
				info = rank [rankIdx];
			}
			retRank.Add (info);
		}
		return retRank;
	}

	public void UpdateBossBlood(int blood)
	{
	}

	public void RequestLeaveDungeon()
	{
		// Leaving also stops auto hunting.
		NET.GAME_REQ.Request_LeaveDungeonFamily();
		ResetAuto();
	}

	public void ShowLeaveReward(int dead,ulong singleDamage,ulong totalDamage, bool maxGrade, int rankInFamily, int topOneLevel, String topOneTitle, int topOneDamage, String name,Util.CampType camp,int[] infoId)
	{
		Panel_FamilyDungeonRes panel = UI.GetPanel<Panel_FamilyDungeonRes>();
		panel.SetVisible(true,false);
		panel.Init(dead,singleDamage,totalDamage, maxGrade, rankInFamily, topOneLevel,  topOneTitle,  topOneDamage, name,camp, infoId);
        // After a leave triggered from the revive flow, finishing the panel revives. Otherwise it
        // confirms the leave with the server.
        if (LeaveFromRevive)
        {
            panel.OnFinish = RequestRevive;
            LeaveFromRevive = false;
        }
        else
        {
            panel.OnFinish = RequesetLeaveConfirm;
        }
	}

    private void RequestRevive()
    {
        NET.GAME_REQ.Revive(PLAYER.ReviveType);
    }

	public void ShowBattleInfo()
	{
		UpdateBattleInfo (CurId);
	}

	public void ShowKillBoss()
	{
		// Auto hunting stops before the victory panel opens, and finishing that panel confirms the
		// leave.
		ResetAuto();
		PLAYER.DisableAutoHuntMode();
		Panel_FamilyVictory panel = UI.GetPanel<Panel_FamilyVictory>();
		panel.SetVisible(true,false);
		panel.Init(KillBossReward,KillBossExp,KillBossGold);
		panel.OnFinish = RequesetLeaveConfirm;
	}

	public void RequesetLeaveConfirm()
	{	
		// Identifies the dungeon by CurId and the instance by PLAYER.DungeonUid.
		NET.GAME_REQ.Request_DungeonLeave(CurId,PLAYER.DungeonUid);
	}
	#endregion
	public void RequestDungeonInfo(int id)
	{
        // Swaps the list and camp panels for the entry panel of the given dungeon, and closing the
        // entry panel shows the list again.
        if (UI.IsPanelVisible<Panel_FamilyDungeonItem>())
        {
            UI.GetPanel<Panel_FamilyDungeonItem>().SetVisible(false, false);
        }
        if (UI.IsPanelVisible<Panel_Camp>())
        {
            UI.GetPanel<Panel_Camp>().SetVisible(false, false);
        }
        Panel_FamilyDungeonEntry ui = UI.GetPanel<Panel_FamilyDungeonEntry>();
        ui.SetVisible(true, false);
        ui.Init(PLAYER.TotalDungeonInfo[(int)DungeonType.FamilyDungeon][id]);
        ui.OnCloseEvent = BackToFamilyDungeonItem;
	}

    public void BackToFamilyDungeonItem()
    {
        UI.GetPanel<Panel_FamilyDungeonItem>().SetVisible(true, false);
    }

	#region Test Interface
	private void TestRank()
	{
	}

	private void TestPassRank()
	{
		// Fills ten passed families ranked 1 to 10, with pass times a minute apart starting two
		// hours ago.
		PassedFamily.Clear();
		for(int i=0;i<10;i++)
		{
			FamilyDungeonManager.PassFamilyInfo info = new FamilyDungeonManager.PassFamilyInfo();
			info.CheifName = "Chief" + i;
			info.FamilyName = "Family" + i;
			info.PassTime = DateTime.Now.AddHours(-2).AddMinutes(i);
			info.Rank = i+1;
			PassedFamily.Add(i,info);
		}
	}
	private void TestTotalRank()
	{
		TotalDamage.Clear ();
		for (int i=0; i<2; i++) {
			TotalDamage.Add(i,new FamilyDungeonManager.DamageInfo());
			// Gives two rows with damages 1990 and 1791.
			TotalDamage[i].Damage = (ulong)(10 - i)*199;
			TotalDamage[i].Name = "Name "+i;
            TotalDamage[i].Hud = PLAYER.CurrentActorInfo.hudIcon;
			TotalDamage[i].Rank = i + 1;
		}
	}

	private void TestSingleRank()
	{
		SingleDamage.Clear ();
		for (int i=0; i<4; i++) {
			SingleDamage.Add(i,new FamilyDungeonManager.DamageInfo());
			SingleDamage[i].Damage = (ulong)(10 - i)*199;
			SingleDamage[i].Name = "Name "+i;
            SingleDamage[i].Hud = PLAYER.CurrentActorInfo.hudIcon;
			SingleDamage[i].Rank = i + 1;
		}
		// Rows 1 to 4 carry damages from 1990 down to 1393, then ranks 5 to 10 are added with
		// empty names and zero damage.
		for(int i=4;i<10;i++)
		{
			SingleDamage.Add(i,new FamilyDungeonManager.DamageInfo());
			SingleDamage[i].Name = string.Empty;
			SingleDamage[i].Rank = i + 1;
		}
	}

	private void CallRecInfo(int key)
	{
		// Missing keys are ignored. RestBlood 1000 is above zero, so UpdateState treats the
		// dungeon as not passed.
		if(Infos.ContainsKey(key))
		{ 
			Infos[key].RestBlood = 1000;
			Infos[key].MaxBlood = 2000;
			Infos[key].MTotalDamage = 3432;
			Infos[key].MSingleDamage = 2133;
			Infos[key].BattleMemCnt = 2;
			Infos[key].FastPassFamilyName = "Familyl1";
			Infos[key].SingleTopDamangeName = "SingleTopOne";
			Infos[key].TotalTopDamageName = "TopDamageOne";
		}	
	}
	#endregion
}
