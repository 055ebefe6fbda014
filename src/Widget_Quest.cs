/*
 * Drives the quest tracker on the HUD: a scrollable list of quest entries, a sliding quest group,
 * and buttons that switch between the quest list and the team view. OnInit finds the child
 * objects, hooks up three buttons and builds the list, and OnInvalidate rebuilds it. Show and Hide
 * slide the quest group, record the state in PLAYER.hideQuestPanel, and turn off the button
 * colliders until the tween ends. Two static callback holders let guide steps react to
 * quest-button presses and to the collapse toggle.
 */
using DataProperty;
using Message.Server.Game.Protocol;
using Message.Server.Game.Protocol.ZC;
using System.Collections.Generic;

using UnityEngine;

public class Widget_Quest : MonoBehaviour
{
	#region vars
	private Transform m_group;
	private Dictionary<string, UILabel> mLabels;
	private Dictionary<string, UISprite> mSprites;
	private Transform _background1;
	private Transform _background2;
	
	private Transform menuGroup;
	private Transform questGroup;
	private Transform btnGroup;
	private GameObject openQuestBtn;
	private GameObject openTeamBtn;
	private GameObject tweenBtn;
    private GameObject curBtn;
	private Transform grid;
	private Transform arrow;

	Panel_PlayerInfoSimple playerPanel;

	/// <summary>
	/// Static, so guide code anywhere can set Done, or Back and BackStep; each callback is called
	/// only when it is non-null.
	/// </summary>
	public static GuideCallBackWrapper GuideDoneList=new GuideCallBackWrapper();  //声明一个静态类型
    public static GuideCallBackWrapper GuideBackList=new GuideCallBackWrapper(); //声明一个静态类型
	#endregion

	public Widget_Quest()
	{
	}

	#region get data
	public void OnInit()
	{

		menuGroup = transform.Find("menuGroup");
		questGroup = transform.Find("menuGroup/questGroup");
		btnGroup = transform.Find("menuGroup/btnGroup");
		grid = questGroup.FindChild("ScrollView/Grid");
		arrow = questGroup.FindChild("Arrow");


		tweenBtn = transform.FindChild("tweenclose").gameObject;
		openQuestBtn = btnGroup.Find("openQuest").gameObject;
		openTeamBtn = btnGroup.Find("openTeam").gameObject;
		
		UIEventListener.Get(tweenBtn).onClick += OnTweenCloseBtnClick;
		UIEventListener.Get(openQuestBtn).onClick += ShowQuestClick;
		UIEventListener.Get(openTeamBtn).onClick += ShowTeamClick;
		PLAYER.UpdateKillMonsterList();

		InitItems();
		openTeamBtn.SetActive(false);
		playerPanel = UI.GetPanel<Panel_PlayerInfoSimple>();
	}
	
	private void InitItems()
	{
		// Children are destroyed immediately rather than at the end of the frame, so childCount
		// drops, the loop ends, and the grid is empty before new items are added.
		while( grid.childCount>0 )
		{
			DestroyImmediate( grid.GetChild(0).gameObject );
		}

		int index = 0;

		// Entries follow the dictionary's enumeration order. Hidden quests and activity-type
		// quests are skipped, and index counts the rows added.
		foreach(KeyValuePair<int, Quest> q in QuestManager.questDic)
		{
			if(!q.Value.CanShow)
			{
				continue;	
			}
			
			if(	q.Value.IsActivityType)
			{
				continue;
			}
			

			index++;
			Widget_QuestItem	t = UI.CreateObjectItem<Widget_QuestItem>(grid);
			t.OnInit(q.Value);
			// The item's Awake also sets a click handler on this listener; this one is added with
			// +=, so both handlers run on a click.
			UIEventListener.Get(t.gameObject).onClick += OnQuestClick;
		}

		string tips = QuestManager.GetLevelLimitTips();
		// Adds a level-limit tip item beside the grid, not inside it, when a tip exists, the
		// grid's parent holds only the grid, and fewer than three quests are listed. It slides in
		// from x -270 and stops at y -60 with exactly one quest, or at -72 otherwise.
		if(!string.IsNullOrEmpty(tips) && grid.parent.childCount < 2 && index < 3)
		{
			Widget_QuestItem tableItem = UI.CreateObjectItem<Widget_QuestItem>(grid.parent);
			tableItem.OnInit(tips,QuestManager.LimitIcon);
			if(index == 1)
			{
				tableItem.transform.localPosition = new Vector3(-270, -60, 0);
				TweenPosition.Begin(tableItem.gameObject, 0.2f,new Vector3(0, -60, 0));
			}
			else
			{
				tableItem.transform.localPosition = new Vector3(-270, -72, 0);
				TweenPosition.Begin(tableItem.gameObject, 0.2f,new Vector3(0, -72, 0));
			}
		}

		grid.GetComponent<UIGrid>().Reposition();

		// The scroll view is reset once for each time the flag is set, and the flag is then
		// cleared.
		if (PLAYER.questRemoveFlag)
		{
			ResetSV();
			PLAYER.questRemoveFlag = false;
		}

		// The background height follows the quest count: 0 or 1 gives 90 and 2 gives 170. More
		// than 2 gives 220, shows the scroll arrow, and removes any tip item.
		if(index == 1)
		{
			questGroup.Find("Sprite_QuestBg").GetComponent<UISprite>().height = 90;
			arrow.gameObject.SetActive(false);
		}
		else if(index == 2)
		{
			questGroup.Find("Sprite_QuestBg").GetComponent<UISprite>().height = 170;
			arrow.gameObject.SetActive(false);
		}
		else if(index > 2)
		{
			questGroup.Find("Sprite_QuestBg").GetComponent<UISprite>().height = 220;
			arrow.gameObject.SetActive(true);
			DestroyGuide();
		}
		else
		{
			questGroup.Find("Sprite_QuestBg").GetComponent<UISprite>().height = 90;
			arrow.gameObject.SetActive(false);
		}

	}

	void ResetSV()
	{
		grid.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;
		grid.parent.localPosition = Vector3.up * -23.91f;
	}

    public void DestroyGuide()
    {
        // Child 1 of the grid's parent is treated as the tip item from InitItems; with exactly two
        // children it slides out and is destroyed after 0.2 seconds.
        if (grid.parent.childCount == 2)
        {
            grid.parent.GetChild(1).GetComponent<Widget_QuestItem>().DetroyClose();
        }
    }

    /// <summary>
    /// Returns the tip item's icon name, or an empty string when there is no tip item.
    /// </summary>
    public string GuideIcon()
    {
        if (grid.parent.childCount == 2)
        {
            return grid.parent.GetChild(1).GetComponent<Widget_QuestItem>().m_icon;
        }
        return string.Empty;
    }

	public void OnInvalidate()
	{
		PLAYER.UpdateKillMonsterList();
		InitItems();
	}

	public void SetRed(bool enable)
	{
		UISprite questBtnRedDot = openQuestBtn.transform.FindChild("RedDot").GetComponent<UISprite>();
		questBtnRedDot.enabled = enable;
	}

	#endregion

	#region private support
	/// <summary>
	/// Three checks against row 47 of the Limit table: the character's level, the main quest ID
	/// being above the row's task value, and the job level from the Job table. Failing any one
	/// closes the gate.
	/// </summary>
	private bool WrapGateOpen()
	{
		Data lv47 = DataListManager.inst.GetData("Limit", 47);
		bool open = true;
		if (lv47.GetInt("level") > PLAYER.CurrentActorInfo.level)
		{
			open = false;
		}
		if (lv47.GetInt("task") >= QuestManager.curMainQuest.ID)
		{
			open = false;
		}

		// check job change state
		Data job = DataListManager.inst.GetData("Job", PLAYER.CurrentActorInfo.jobID);
		if (lv47.GetInt("joblevel") > job.GetInt("Level"))
		{
			open = false;
		}
		
		return open;
	}

	private void CheckWrapGate()
	{
		if (WrapGateOpen())
		{
			EnableWrapGate (true);
		}
		else
		{
			EnableWrapGate (false);
		}
	}

	private void EnableWrapGate(bool enable)
	{
		mSprites["mainwrapgate"].gameObject.SetActive(enable);
		mSprites["otherwrapgate"].gameObject.SetActive(enable);
	}

	/// <summary>
	/// True for complete quests and for unfinished quests whose first progress type is KILL or
	/// TRIGGER; false otherwise.
	/// </summary>
	private bool CheckNeedTransform(PKS_ZC_QUEST pks)
	{
		bool needTransform = false;
		if(pks.is_complete)
		{
			needTransform = true;
		}
		else
		{
			Data qdata = DataListManager.inst.GetData("Quest", pks.quest_id);
			if(qdata.GetString("prog_type1") == "KILL")
			{
				needTransform = true;
			}
			else if(qdata.GetString("prog_type1") == "TRIGGER")
			{
				needTransform = true;
			}
		}
		return needTransform;
	}

    #endregion


    /// <summary>
    /// With hideQuest true, the team button becomes current and the quest group slides away; in
    /// both cases the panel builds its team view.
    /// </summary>
    public void EnableTeam(bool hideQuest = true)
    {
        openTeamBtn.SetActive(true);
        if (hideQuest)
        {
            curBtn = openTeamBtn;
            ShowBtnGroup();
            Hide();
        }
        playerPanel.InitTeam();
    }

    /// <summary>
    /// Hides the team button, brings back the quest group and the button group, and resets the
    /// panel's team state.
    /// </summary>
    public void DisableTeam()
    {
        openTeamBtn.SetActive(false);
        Show();
        ShowBtnGroup();
		playerPanel.RestTeam();
    }

    #region btn click

    #region pos
    /// <summary>
    /// Show and Hide both disable the three button colliders, and TweenFinish turns them back on,
    /// so clicks during the 0.3-second slide are ignored.
    /// </summary>
    private void Show()
    {
        curBtn = openQuestBtn;
        PLAYER.hideQuestPanel = 0;
        DisableBtnCollider();
        TweenPosition tween = TweenPosition.Begin(questGroup.gameObject, 0.3f, new Vector2(0, 0));
        tween.AddOnFinished(TweenFinish);
    }

    private void Hide()
    {
        PLAYER.hideQuestPanel = 1;
        DisableBtnCollider();
        TweenPosition tween = TweenPosition.Begin(questGroup.gameObject, 0.3f, new Vector2(-350, 0));
        tween.AddOnFinished(TweenFinish);
    }


    #endregion

    private void ShowTeamClick(GameObject go)
    {
        curBtn = openTeamBtn;
        Hide();
        playerPanel.ShowTeam();
    }

    /// <summary>
    /// If the team view is visible or the quest group is hidden, this brings the quests back.
    /// Otherwise it fires the guide Done callback and opens the quest detail panel.
    /// </summary>
    private void ShowQuestClick(GameObject go)
    {
        if (playerPanel.IsTeamVisible() || PLAYER.hideQuestPanel == 1)
        {
            Show();
            playerPanel.HideTeam();
        }
        else
        {
            if (GuideDoneList.Done != null)
            {
                GuideDoneList.Done();
            }
            Panel_QuestDetail questDetailPanel = UI.GetPanel<Panel_QuestDetail>();
            questDetailPanel.SetVisible(true, false);
            questDetailPanel.Invalidate();
        }
    }

    #region private support
    private void DisableBtnCollider()
    {
        tweenBtn.collider.enabled = false;
        openQuestBtn.collider.enabled = false;
        openTeamBtn.collider.enabled = false;
    }

    private void TweenFinish()
    {
        tweenBtn.collider.enabled = true;
        openQuestBtn.collider.enabled = true;
        openTeamBtn.collider.enabled = true;
    }

    private void ShowBtnGroup()
    {
        TweenPosition.Begin(btnGroup.gameObject, 0.3f, new Vector2(0, 0));
    }

    private void HideBtnGroup()
    {
        TweenPosition.Begin(btnGroup.gameObject, 0.3f, new Vector2(-350, 0));
    }
    #endregion

    /// <summary>
    /// When the team button is current, toggles the team view and button group by
    /// Widget_Team.IsVisible. Otherwise it toggles the quest group by PLAYER.hideQuestPanel, swaps
    /// the toggle sprite, and then calls the guide Back callback with BackStep.
    /// </summary>
    protected void OnTweenCloseBtnClick(GameObject go)
    {
        if (curBtn == openTeamBtn)
        {
            if (Widget_Team.IsVisible)
            {
                HideBtnGroup();
                playerPanel.HideTeam();
            }
            else
            {
                ShowBtnGroup();
                playerPanel.ShowTeam();
            }
        }
        else
        {
            if (PLAYER.hideQuestPanel == 0)
            {
                HideBtnGroup();
                Hide();
                tweenBtn.GetComponent<UISprite>().spriteName = "quest_btn_01_hide";

            }
            else
            {
                ShowBtnGroup();
                Show();
                tweenBtn.GetComponent<UISprite>().spriteName = "quest_btn_01_on";

            }

            if(GuideBackList.Back!=null)  //引导按钮回调
            {
                GuideBackList.Back(GuideBackList.BackStep);
            }
        }
    }

    #endregion


    /// <summary>
    /// A camp-build quest that is pressed but not complete takes priority: the camp panel opens and
    /// that quest's pressed flag is cleared. Otherwise the clicked quest is marked pressed and the
    /// guide Done callback is called.
    /// </summary>
    protected void OnQuestClick(GameObject go)
	{
		Widget_QuestItem item = go.GetComponent<Widget_QuestItem>();
		
		SOUND.PlaySound(SOUND_PATH.BtnClick6);		//音效
		PLAYER.curQuestInfo = item.quest;

		if (QuestManager.campBuildQuest != null && QuestManager.campBuildQuest.Pressed && !QuestManager.campBuildQuest.IsComplete)
		{
			Panel_CampBuild campBuild = UI.GetPanel<Panel_CampBuild>();
			campBuild.SetVisible(true, false);
			QuestManager.campBuildQuest.Pressed = false;
		}
		else
		{
			PLAYER.curQuestInfo.Pressed = true;
			if(GuideDoneList.Done!=null)
			{
				GuideDoneList.Done();
			}
		}
	}

	/// <summary>
	/// True for any positive id.
	/// </summary>
	private bool IsMonsterInDungeon(int id)
	{
		bool isIn = false;
		if(id > 0)
		{
			isIn = true;
		}
		return isIn;
	}

	private void CheckHide()
	{
		if(PLAYER.hideQuestPanel == 1)
		{
			m_group.FindChild("tweenclose").GetComponent<UISprite>().spriteName = "quest_btn_01_off";
		}
		else
		{
			m_group.FindChild("tweenclose").GetComponent<UISprite>().spriteName = "quest_btn_01_on";

		}
	}
}
