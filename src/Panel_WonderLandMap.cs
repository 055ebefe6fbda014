/*
 * Drives an eight-stage map screen. Each stage button is shown as unlocked, locked or hidden by
 * comparing it with PLAYER.ProcessingWLInfo.StageID, and one checkmark marks the selected stage.
 * Enter hands that stage to Panel_WonderLandStage, which is drawn above this panel. OnAwake must
 * build mMapInfo before InitStages, because InitStages loops over its count. curStageIdx holds the
 * selection 1-based, and the public curstage holds the same selection 0-based. isOpened links
 * OnOpen, OnClickClose and the DoOpen coroutine. The static guide wrappers are invoked, when set,
 * on stage, enter and close clicks.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Panel_WonderLandMap : IPanel
{
	public struct Info
	{
		public int index;
		public int starCnt;
	}
	List<Info> mMapInfo = new List<Info>();

	Dictionary<string, UILabel> mLabels = null;
	Dictionary<string, UISprite> mSprites = null;
	DataProperty.DataList mDataList = null;

	private GameObject EffXuanWo = null;

	private bool isOpened = false;

	private bool mPrayLocked = true;

	private int curStageIdx = -1;

	public int curstage = 0;

	private System.Action	TempCloseEvent;

	public void OpenForPet()
	{
		StartCoroutine(DoOpen());
	}

	protected override void OnSetDepth()
	{
		this.transform.Find("ScrollPanel").GetComponent<UIPanel>().depth = this.GetComponent<UIPanel>().depth + 1;
	}

	/// <summary>
	/// Waits one frame at a time until OnOpen has set isOpened. Then it forces fixed depths of 40
	/// and 42 and moves the panel to z = -400.
	/// </summary>
	IEnumerator DoOpen()
	{
		while(!isOpened)
		{
			yield return new WaitForEndOfFrame();
		}
			
		GetComponent<UIPanel>().depth = 40;
		this.transform.Find("ScrollPanel").GetComponent<UIPanel>().depth = 42;
		transform.localPosition = Vector3.forward * -400;
	}

	public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();
	public static GuideCallBackWrapper GuideBackList = new GuideCallBackWrapper();
	protected override void OnAwake()
	{
		UI.AddPanel<Panel_WonderLandMap>(this);
		mLabels = UI.GetUIElement<UILabel>(this.transform);
		mSprites = UI.GetUIElement<UISprite>(this.transform);

		UIEventListener.Get(mSprites["Close"].gameObject).onClick += OnClickClose;
		UIEventListener.Get(this.transform.Find("Sprite_Shop").gameObject).onClick = OnClickShop;
		UIEventListener.Get(mSprites["Enter"].gameObject).onClick += OnClickEnter;

		EffXuanWo = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_huanjigxuanwo", mSprites["Enter"].transform);
		EffXuanWo.gameObject.SetActive(false);


		var tex = Singleton<ResManager>.inst.ResLoad("UI/Texture/WonderLand/Main", typeof(Texture2D)) as Texture2D;
		this.transform.Find("Texture").GetComponent<UITexture>().mainTexture = tex;


		mDataList = DataProperty.DataListManager.inst.GetDataList("WonderLandMap");

		InitTempMapInfo();
		InitStages();


		this.transform.Find("Texture").GetComponent<UITexture>().mainTexture = Singleton<ResManager>.inst.ResLoad("UI/Texture/WonderLand/Main", typeof(Texture)) as Texture;
	}

	protected override void OnOpen()
	{
		isOpened = true;
		SOUND.PlayBGM("Boss_1", 0.0f);
		SOUND.PlaySound("Sound/BGM/WonderLand_leisheng", true, null, 0.2f);

		// 如果是自动狩猎状态，则关闭
		PLAYER.DisableAutoHuntMode();
		if(UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt()) PLAYER.ResetAuto(false);
	}

	protected override void OnInvalidate()
	{
		for(int i = 0; i < mMapInfo.Count; ++i)
		{
			// UpdateStages takes a 1-based index, hence i + 1.
			UpdateStages(i + 1);
		}

		if(!UI.GetPanel<Panel_WonderLandStage>().IsVisible())
		{
			EffXuanWo.gameObject.SetActive(true);
		}

		// Each refresh makes the current progress stage the selection, replacing any earlier
		// click.
		curStageIdx = PLAYER.ProcessingWLInfo.StageID;

		SwitchStage(curStageIdx);
	}

	private void InitTempMapInfo()
	{
		Panel_WonderLandStage panel = UI.GetPanel<Panel_WonderLandStage>();

		panel.CurDungeon = PLAYER.ProcessingWLInfo;

		// Adds eight entries, one per stage, each with that map's star count from PLAYER.
		for(int i = 0; i < 8; i++)
		{
			Info info;
			info.index = 1;
			info.starCnt = PLAYER.GetWonderLandMapStarCnt(i);
			mMapInfo.Add(info);
		}
	}

	private void OnClickClose(GameObject go)
	{
		PLAYER.IsFromWonder = false;

		if(GuideBackList.Back != null)
		{
			GuideBackList.Back(3);
		}
		SetVisible(false);

		// Cleared so that a later OpenForPet waits again for OnOpen before applying its depths.
		isOpened = false;
		SOUND.PauseAllSound();
		var lastMapData = DataProperty.DataListManager.inst.GetData("Zone", Singleton<MapManager>.inst.zoneID);
		if(null != lastMapData) SOUND.PlayBGM(lastMapData.GetString("BGM"), 1.0f);
	}
	
	public void SwitchStage(int index)
	{
		// All eight checkmarks are hidden first, so only the chosen one shows. For example, index
		// 3 lights Checkmark3 and sets curstage to 2.
		for(int i = 1; i <= 8; i++)
		{
			mSprites["Checkmark" + i].alpha = 0.0f;
		}

		mSprites["Checkmark" + index].alpha = 1.0f;
		curstage = index - 1;
	}
	
	private void OnClickStage(GameObject go)
	{
		string name = go.name;
		// The stage number is the last character of the object name, so "Stage5" gives 5. This
		// works only for single-digit stages.
		curStageIdx = int.Parse(name.Substring(name.Length - 1, 1));

		// Clicks on stages past the reached progress are ignored.
		if(curStageIdx > PLAYER.ProcessingWLInfo.StageID) 
			return;

		if(GuideDoneList.Done != null)
		{
			GuideDoneList.Done();
		}
		
		SwitchStage(curStageIdx);
	}

	private void OnClickEnter(GameObject go)
	{
		// curStageIdx starts at -1, so Enter does nothing until OnInvalidate or a stage click has
		// set it.
		if(curStageIdx < 0)
			return;

		if(GuideDoneList.Done != null)
		{
			GuideDoneList.Done();
		}
		
		EffXuanWo.gameObject.SetActive(false);
		Panel_WonderLandStage panel = UI.GetPanel<Panel_WonderLandStage>();
		panel.PageIndex = curStageIdx - 1;
		curstage = curStageIdx - 1;
		UI.SetVisiblePanel<Panel_WonderLandStage>(true);
		panel.transform.localPosition += Vector3.forward * -400;
		// Placing the stage panel three above this panel keeps it above the ScrollPanel, which
		// OnSetDepth puts one above.
		panel.SetDepth(this.GetComponent<UIPanel>().depth + 3);
		UI.GetPanel<Panel_Resources>().SetVisible(true);
	}
	
	private void InitStages()
	{
		for(int i = 1; i <= mMapInfo.Count; ++i)
		{
			UIEventListener.Get(mSprites["Stage" + i].gameObject).onClick += OnClickStage;
			mLabels["Title" + i].text = PLAYER.WLMap[i - 1].Title;
		}
	}
	
	private void UpdateStages(int index)
	{
		// Rows in the data list are 0-based, while stage indexes are 1-based.
		var data = mDataList.GetByIndex(index - 1);

		// Example with StageID 3: stages 1 to 3 are clickable and show "stars / MaxStar". Stage 4
		// shows a disabled button with its lock. Stages 5 to 8 are hidden and cannot be clicked.
		if(index <= PLAYER.ProcessingWLInfo.StageID)
		{
			mLabels["Title" + index].alpha = 1.0f;
			mSprites["Lock" + index].alpha = 0.0f;
			mSprites["Stage" + index].alpha = 1.0f;
			mSprites["Stage" + index].spriteName = "btn_enable";
			mSprites["Stage" + index].collider.enabled = true;
			mSprites["Star" + index].alpha = 1.0f;
			mLabels["Star" + index].text = PLAYER.GetWonderLandMapStarCnt(index - 1) + " / " + data.GetString("MaxStar");
		}
		else if(index == PLAYER.ProcessingWLInfo.StageID + 1)
		{
			mLabels["Title" + index].alpha = 0.0f;
			mSprites["Lock" + index].alpha = 1.0f;
			mSprites["Stage" + index].alpha = 1.0f;
			mSprites["Stage" + index].spriteName = "btn_disable";
			mSprites["Stage" + index].collider.enabled = false;
			mSprites["Star" + index].alpha = 0.0f;
		}
		else
		{
			mLabels["Title" + index].alpha = 0.0f;
			mSprites["Lock" + index].alpha = 0.0f;
			mSprites["Stage" + index].alpha = 0.0f;
			mSprites["Stage" + index].collider.enabled = false;
			mSprites["Star" + index].alpha = 0.0f;
		}
	}

	private void OnClickShop(GameObject go)
	{
		// The map's close callback is parked in TempCloseEvent and cleared while the shop is open.
		// showWonder, set as the shop's close callback, reopens the map and restores it.
		TempCloseEvent = OnCloseEvent;
		OnCloseEvent = null;
		this.OnClickClose(null);
		Panel_ShopSystem shopPanel = UI.GetPanel<Panel_ShopSystem>();
		shopPanel.Init(8);
		shopPanel.SetVisible(true);
		shopPanel.OnCloseEvent = showWonder;
	}

	private void showWonder()
	{
		SetVisible(true);
		OnCloseEvent = TempCloseEvent;
	}
}
