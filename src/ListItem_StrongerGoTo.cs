/*
 * Renders one entry of the Stronger guidance list (a description, a tip line, a background and a
 * go button) and, on click, opens the game panel the entry points at. Init stores the StrongerGoTo
 * data and uses its Name to pick two delegates. The first is a check that restyles the row from
 * the player's level, counters or time; the second is a goto that opens a target panel. The check
 * reruns on OnEnable and Refresh. A click runs the goto and then hides Panel_Stronger, and most
 * goto methods register show as the target panel's close callback so closing it brings the
 * Stronger panel back.
 */
using UnityEngine;
using DataProperty;
using Util;
using System;
using System.Collections.Generic;

public class ListItem_StrongerGoTo : MonoBehaviour
{
    /// <summary>
    /// Widgets under this object, keyed by name. The code relies on the keys Dec, Tip, Btn and Bg
    /// existing, since indexing a missing key throws.
    /// </summary>
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    public StrongerGoTo Info;

    /// <summary>
    /// Returns true while the entry is still level-locked and false otherwise. The callers in this
    /// class only use it for its side effect of restyling the row.
    /// </summary>
    private delegate bool CheckUnlock();
    private delegate void Goto();
    /// <summary>
    /// Both delegates stay null until InitCB matches a name.
    /// </summary>
    private CheckUnlock OnCheckUnlock;
    private Goto OnGoto;

    void Awake()
    {
        InitWidget();
    }

    void InitWidget()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        // Only the Btn sprite receives clicks. The lock checks hide it whenever the entry can't be
        // used, which also stops the click.
        UIEventListener.Get(mSprites["Btn"].gameObject).onClick = this.OnItemClick;
    }

    /// <summary>
    /// Expects Awake to have filled the widget dictionaries. The lock state is not drawn here; it
    /// appears on the next OnEnable or Refresh, so an item that is already enabled keeps its old
    /// tip until Refresh is called.
    /// </summary>
    public void Init(StrongerGoTo info)
    {
        Info = info;
        mLabels["Dec"].text = info.Dec;
        InitCB();
    }

    /// <summary>
    /// Reruns the current lock check to restyle the row. It does nothing when no check is set.
    /// </summary>
    public void Refresh()
    {
        if(null != OnCheckUnlock)
            OnCheckUnlock();
    }

    void InitCB()
    {
        // There is no default case and the fields are not cleared first. An unknown name therefore
        // leaves the delegates null on a fresh item, or keeps the previous entry's delegates if
        // Init is called again on a reused item.
        switch (Info.Name)
        {
            case "DiamondWorship":
            OnCheckUnlock = DiamondWorshipLock;
            OnGoto = WorShipGoto;
                break;
            case "ExpDungeon":
                OnCheckUnlock = ExpDungeonLock;
                OnGoto = ExpDungeonGoto;
                break;
            case "CampBuild":
                OnCheckUnlock = CampBuildLock;
                OnGoto = CampBuildGoto;
                break;
            case "GoldDungeon":
                OnCheckUnlock = GoldDungeonLock;
                OnGoto = GoldDungeonGoto;
                break;
            case "GoldExchange":
                OnCheckUnlock = GoldExchangeLock;
                OnGoto = GoldExchangeGoto;
                break;
            case "RewardTask":
                OnCheckUnlock = RewardTaskLock;
                OnGoto = RewardTaskGoto;
                break;
            case "TeamDungeon":
                OnCheckUnlock = TeamDungeonLock;
                OnGoto = TeamDungeonGoto;
                break;
            case "MonsterDungeon":
                OnCheckUnlock = MonsterDungeonLock;
                OnGoto = MonsterDungeonGoto;
                break;
            case "CampVote":                
                OnCheckUnlock = CampVoteLock;
                OnGoto = CampVoteGoto;
                break;
            case "CampPay":
                OnCheckUnlock = CampPayLock;
                OnGoto = CampPayGoto;
                break;
            // Shares the world-boss check and panel with MonsterDungeon.
            case "MonsterDungeonGold":
                OnCheckUnlock = MonsterDungeonLock;
                OnGoto = MonsterDungeonGoto;
                break;
            // The exp and gold variants of PVP share one pair of handlers, as do the PVE pair
            // below. Both goto methods open Panel_ActivityEntry.
            case "PVPExp":
			case "PVPGold":
                OnCheckUnlock = PVPExpLock;
                OnGoto = PVPExpGoto;
                break;
			case "PVEExp":
			case "PVEGold":
				OnCheckUnlock = PVEExpLock;
				OnGoto = PVEExpGoto;
				break;
        }
    }

    void OnItemClick(GameObject obj)
    {
        // The goto runs before the Stronger panel is hidden, so the target panel opens first.
        // Entries without a goto still hide the panel.
        if(OnGoto != null)
            OnGoto();
        UI.GetPanel<Panel_Stronger>().SetVisible(false);
    }

    void OnEnable()
    {
        if (null != OnCheckUnlock)
            OnCheckUnlock();
    }

    /// <summary>
    /// Follows the same pattern as the other checks. If the player passes the Verification gate for
    /// key 115, it returns false and shows either the actionable style (empty tip, button on,
    /// tip_bg2) or the finished style. Otherwise it shows the unlock level followed by the
    /// LevelOpen label, hides the button, uses tip_bg1 and returns true.
    /// </summary>
    bool DiamondWorshipLock()
    {
        bool enable = Verification.Verify(115, PLAYER.CurrentActor);
        if (enable)
        {
            // The rest-time refresh for camp counts is requested before the worship counter is
            // read.
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.CampCount);
            // Reaching the daily count finishes the entry. For example, with a limit of 3, a
            // counter of 3 shows DailyFinish and hides the button, while 2 keeps it active.
            if (PLAYER.Currrencise[CurrenciesType.CampDiamondWorship] >= CampManager.CampDiamondWorshipCount)
            {
                mLabels["Tip"].text = TEXT.LABEL("DailyFinish");
                mSprites["Btn"].gameObject.SetActive(false);
                mSprites["Bg"].spriteName = "tip_bg1";
            }
            else
            {
                mLabels["Tip"].text = string.Empty;
                mSprites["Btn"].gameObject.SetActive(true);
                mSprites["Bg"].spriteName = "tip_bg2";
            }
            return false;
        }
        else
        {
            mLabels["Tip"].text = Verification.GetLimitLevel(115) + TEXT.LABEL("LevelOpen");
            mSprites["Btn"].gameObject.SetActive(false);
            mSprites["Bg"].spriteName = "tip_bg1";
            return true;
        }
    }

    void WorShipGoto()
    {
        CampManager.OpenWorship();
    }

    /// <summary>
    /// A plain level gate: once unlocked, no daily limit is checked.
    /// </summary>
    bool ExpDungeonLock()
    {
        bool enable = Verification.Verify(70, PLAYER.CurrentActor);
        if (enable)
        {
            mLabels["Tip"].text = string.Empty;
            mSprites["Btn"].gameObject.SetActive(true);
            mSprites["Bg"].spriteName = "tip_bg2";
            return false;
        }
        else
        {
            mLabels["Tip"].text = Verification.GetLimitLevel(70) + TEXT.LABEL("LevelOpen");
            mSprites["Btn"].gameObject.SetActive(false);
            mSprites["Bg"].spriteName = "tip_bg1";
            return true;
        }
    }

    /// <summary>
    /// Close callback handed to target panels so that closing them shows Panel_Stronger again.
    /// </summary>
    void show()
    {
        UI.GetPanel<Panel_Stronger>().SetVisible(true);
    }

    void ExpDungeonGoto()
    {
        Panel_BenefitDungeonItem panel = UI.GetPanel<Panel_BenefitDungeonItem>();
        panel.SetVisible(true);
        // The argument selects what the shared benefit-dungeon panel shows; GoldDungeonGoto passes
        // a different value to the same panel.
        panel.Init(7);
        panel.OnCloseEvent = show;
    }

    void GoldDungeonGoto()
    {
        Panel_BenefitDungeonItem panel = UI.GetPanel<Panel_BenefitDungeonItem>();
        panel.SetVisible(true);
        panel.Init(6);
        panel.OnCloseEvent = show;
    }
    void CampBuildGoto()
    {
        Panel_CampBuild panel = UI.GetPanel<Panel_CampBuild>();
        panel.SetVisible(true);
        panel.OnCloseEvent = show;
    }
    void RewardTaskGoto()
    {
        Panel_QuestDetail panel = UI.GetPanel<Panel_QuestDetail>();
        // The tab is chosen before the panel is shown.
        panel.SetTabIndex(1);
        panel.SetVisible(true);
        panel.OnCloseEvent = show;
    }
    void GoldExchangeGoto()
    {
        Panel_BuyCoin panel = UI.GetPanel<Panel_BuyCoin>();
        panel.Init();
        panel.SetVisible(true);
        panel.OnCloseEvent = show;
    }
    void TeamDungeonGoto()
    {
        Panel_TeamDungeon panel = UI.GetPanel<Panel_TeamDungeon>();
        panel.Init();
        panel.SetVisible(true);
    }

    void MonsterDungeonGoto()
    {
        Panel_WorldBoss panel = UI.GetPanel<Panel_WorldBoss>();
        panel.SetVisible(true);
        panel.OnCloseEvent = show;
    }

    void CampVoteGoto()
    {
        // The panel is fetched only to attach the close callback; opening it is left to
        // CampManager.OpenElection.
        Panel_CampVote panel = UI.GetPanel<Panel_CampVote>();
        CampManager.OpenElection(1);
        panel.OnCloseEvent = show;
    }

    void CampPayGoto()
    {
        // As with voting, CampManager opens the panel and this item only sets the close callback.
        Panel_CampCelebrity panel = UI.GetPanel<Panel_CampCelebrity>();
        CampManager.OpenCelebrity();
        panel.OnCloseEvent = show;
    }

    void PVPExpGoto()
    {
        Panel_ActivityEntry panel = UI.GetPanel<Panel_ActivityEntry>();
        panel.SetVisible(true);
        panel.OnCloseEvent = show;
    }
	void PVEExpGoto()
	{
		Panel_ActivityEntry panel = UI.GetPanel<Panel_ActivityEntry>();
		panel.SetVisible(true);
		panel.OnCloseEvent = show;
	}

    /// <summary>
    /// The limit level is read before the branch, though only the locked branch shows it.
    /// </summary>
    bool PVPExpLock()
    {
        bool enable = Verification.Verify(122, PLAYER.CurrentActor);
        int limit = Verification.GetLimitLevel(122);
        if (enable)
        {
            mLabels["Tip"].text = string.Empty;
            mSprites["Btn"].gameObject.SetActive(true);
            mSprites["Bg"].spriteName = "tip_bg2";
            return false;
        }
        else
        {
            mLabels["Tip"].text = limit + TEXT.LABEL("LevelOpen"); ;
            mSprites["Btn"].gameObject.SetActive(false);
            mSprites["Bg"].spriteName = "tip_bg1";
            return true;
        }
    }

	bool PVEExpLock()
	{
		bool enable = Verification.Verify(123, PLAYER.CurrentActor);
		int limit = Verification.GetLimitLevel(123);
		if (enable)
		{
			mLabels["Tip"].text = string.Empty;
			mSprites["Btn"].gameObject.SetActive(true);
			mSprites["Bg"].spriteName = "tip_bg2";
			return false;
		}
		else
		{
			mLabels["Tip"].text = limit + TEXT.LABEL("LevelOpen"); ;
			mSprites["Btn"].gameObject.SetActive(false);
			mSprites["Bg"].spriteName = "tip_bg1";
			return true;
		}
	}

    bool RewardTaskLock()
    {
        // Unlike the Verification-based checks, the shown unlock level comes from the
        // QuestOpenLevel field of CampConfig row 1, while the open state itself comes from
        // QuestManager.IsCampDailyQuestOpen.
        DataProperty.Data data = DataListManager.inst.GetData("CampConfig", 1);
        int limit = data.GetInt("QuestOpenLevel");

        if(QuestManager.IsCampDailyQuestOpen )
        {
            // A null daily-quest dictionary is treated as the daily quests being finished, so
            // DailyFinish is shown.
            if(QuestManager.campDailyDic != null)
            {
                mLabels["Tip"].text = string.Empty;
				mSprites["Btn"].gameObject.SetActive(true);
				mSprites["Bg"].spriteName = "tip_bg2";
            }
            else
            {
                mLabels["Tip"].text = TEXT.LABEL("DailyFinish");
                mSprites["Btn"].gameObject.SetActive(false);
                mSprites["Bg"].spriteName = "tip_bg1";
            }
			
			return false;
        }
		else
		{
			mLabels["Tip"].text = limit + TEXT.LABEL("LevelOpen"); 
			mSprites["Btn"].gameObject.SetActive(false);
			mSprites["Bg"].spriteName = "tip_bg1";
			return true;
		}
    }

    /// <summary>
    /// Has three states. Below the OpenLevel of Activity row 3 it is locked and returns true. At or
    /// above that level but before AcquisitionOpenTime, it shows DailyOpen with the configured time
    /// string. After that time it shows DailyFinish once CampManager.CampBuildQuestDone is set, and
    /// the active button otherwise.
    /// </summary>
    bool CampBuildLock()
    {
        DataProperty.Data data = DataListManager.inst.GetData("Activity", 3);
        int openLevel = data.GetInt("OpenLevel");
        if (PLAYER.CurrentActorInfo.level >= openLevel)
        {
            DataProperty.Data data1 = DataListManager.inst.GetData("CampConfig", 1);
            string openTime = data1.GetString("AcquisitionOpenTime");
            // DateTime.Parse throws FormatException if the config string is not a valid date.
            DateTime AcquisitionOpenTime = DateTime.Parse(openTime);
            DateTime syncTime = Singleton<RefreshTimer>.inst.GetSyncTime();
            // Compares against the time from RefreshTimer.GetSyncTime rather than the local clock.
            if (syncTime > AcquisitionOpenTime)
            {
                if (CampManager.CampBuildQuestDone)
                {
                    mLabels["Tip"].text = TEXT.LABEL("DailyFinish");
                    mSprites["Btn"].gameObject.SetActive(false);
                    mSprites["Bg"].spriteName = "tip_bg1";
                }
                else
                {
                    mLabels["Tip"].text = string.Empty;
                    mSprites["Btn"].gameObject.SetActive(true);
                    mSprites["Bg"].spriteName = "tip_bg2";
                }
                
            }
            else
            {
                mLabels["Tip"].text = string.Format(TEXT.LABEL("DailyOpen"),openTime);
                mSprites["Btn"].gameObject.SetActive(false);
                mSprites["Bg"].spriteName = "tip_bg1";
            }
            return false;
        }
        else
        {
            mLabels["Tip"].text = openLevel + TEXT.LABEL("LevelOpen");
            mSprites["Btn"].gameObject.SetActive(false);
            mSprites["Bg"].spriteName = "tip_bg1";
            return true;
        }
    }

    bool TeamDungeonLock()
    {
        bool enable = Verification.Verify(61, PLAYER.CurrentActor);
        int limit = Verification.GetLimitLevel(61);
        if (enable)
        {
            mLabels["Tip"].text = string.Empty;
            mSprites["Btn"].gameObject.SetActive(true);
            mSprites["Bg"].spriteName = "tip_bg2";
            return false;
        }
        else
        {
            mLabels["Tip"].text = limit + TEXT.LABEL("LevelOpen");
            mSprites["Btn"].gameObject.SetActive(false);
            mSprites["Bg"].spriteName = "tip_bg1";
            return true;
        }
    }

    /// <summary>
    /// The lock uses the OpenLevel of Activity row 7. Once unlocked, a non-empty world-boss
    /// open-time string disables the button with a DailyOpen/OnTime tip, and an empty string
    /// enables it.
    /// </summary>
    bool MonsterDungeonLock()
    {
        DataProperty.Data data = DataListManager.inst.GetData("Activity", 7);
        int openLevel = data.GetInt("OpenLevel");
        if (PLAYER.CurrentActorInfo.level >= openLevel)
        {
            string time = Singleton<GameManager>.inst.GetWorldBossOpenTime();
            if (time != string.Empty)
            {
                mLabels["Tip"].text = string.Format(TEXT.LABEL("DailyOpen"),TEXT.LABEL("OnTime"));
                mSprites["Btn"].gameObject.SetActive(false);
                mSprites["Bg"].spriteName = "tip_bg1";
            }
            else
            {
                mLabels["Tip"].text = string.Empty;
                mSprites["Btn"].gameObject.SetActive(true);
                mSprites["Bg"].spriteName = "tip_bg2";
            }
            return false;
        }
        else
        {
            mLabels["Tip"].text = openLevel + TEXT.LABEL("LevelOpen");
            mSprites["Btn"].gameObject.SetActive(false);
            mSprites["Bg"].spriteName = "tip_bg1";
            return true;
        }
    }

    /// <summary>
    /// Gold exchange has no gate: the row is always actionable and never locked.
    /// </summary>
    bool GoldExchangeLock()
    {
        mLabels["Tip"].text = string.Empty;
        mSprites["Btn"].gameObject.SetActive(true);
        mSprites["Bg"].spriteName = "tip_bg2";
        return false;
    }

    bool GoldDungeonLock()
    {
        bool enable = Verification.Verify(69, PLAYER.CurrentActor);
        if (enable)
        {
            mLabels["Tip"].text = string.Empty;
            mSprites["Btn"].gameObject.SetActive(true);
            mSprites["Bg"].spriteName = "tip_bg2";
            return false;
        }
        else
        {
            mLabels["Tip"].text = Verification.GetLimitLevel(69) + TEXT.LABEL("LevelOpen");
            mSprites["Btn"].gameObject.SetActive(false);
            mSprites["Bg"].spriteName = "tip_bg1";
            return true;
        }
    }

    bool CampVoteLock()
    {
        bool enable = Verification.Verify(111, PLAYER.CurrentActor);
        if (enable)
        {
            // A vote count of zero or less means the player may still vote; any positive count
            // shows AlreadyVote.
            if (PLAYER.Currrencise[CurrenciesType.CampVoteCount] <= 0)
            {
                mLabels["Tip"].text = string.Empty;
                mSprites["Btn"].gameObject.SetActive(true);
                mSprites["Bg"].spriteName = "tip_bg2";
            }
            else
            {
                mLabels["Tip"].text = TEXT.LABEL("AlreadyVote");
                mSprites["Btn"].gameObject.SetActive(false);
                mSprites["Bg"].spriteName = "tip_bg1";
            }
            return false;
        }
        else
        {
            mLabels["Tip"].text = Verification.GetLimitLevel(111) + TEXT.LABEL("LevelOpen");
            mSprites["Btn"].gameObject.SetActive(false);
            mSprites["Bg"].spriteName = "tip_bg1";
            return true;
        }
    }

    bool CampPayLock()
    {
        bool enable = Verification.Verify(23, PLAYER.CurrentActor);
        if (enable)
        {
            // Stays active while the celebrity counter is below CampManager.CampWorshipCount. For
            // example, 2 of 3 keeps the button, and 3 of 3 shows AlreadyGot.
            if( PLAYER.Currrencise[CurrenciesType.CampCelebrity] < CampManager.CampWorshipCount)
            {
                mLabels["Tip"].text = string.Empty;
                mSprites["Btn"].gameObject.SetActive(true);
                mSprites["Bg"].spriteName = "tip_bg2";
            }
            else
            {
                mLabels["Tip"].text = TEXT.LABEL("AlreadyGot");
                mSprites["Btn"].gameObject.SetActive(false);
                mSprites["Bg"].spriteName = "tip_bg1";
            }
            return false;
        }
        else
        {
            mLabels["Tip"].text = Verification.GetLimitLevel(23) + TEXT.LABEL("LevelOpen");
            mSprites["Btn"].gameObject.SetActive(false);
            mSprites["Bg"].spriteName = "tip_bg1";
            return true;
        }
    }
	
}
