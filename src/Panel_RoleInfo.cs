/*
 * Shows the current actor's stats with a preview character model, plus three tabs (properties,
 * skill preview, title) within one panel. OnAwake caches child transforms and widgets, and it
 * wires the tab toggles, the click handlers and the scroll view's center-on-child callback. OnOpen
 * builds the model, fills the labels and selects the starting tab. Each tab change stores the tab
 * number in mCurTab and lets UpdateMode switch which child sections are active. The model in
 * characterObj is destroyed on close and on job info, and OnInvalidate rebuilds it when missing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Panel_RoleInfo : IPanel
{
    /// <summary>
    /// Tab that OnOpen should select; None selects the property tab at once, while the other values
    /// select their tab after a short delay.
    /// </summary>
    public enum Mode
    {
		None = 0,
        PropInfo,
        SkillPreview,
        Title
    }

    /// <summary>
    /// Shared across instances; its Done callback runs each time tab 2 becomes selected, and
    /// nothing here clears it.
    /// </summary>
    public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();

    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private GameObject characterObj;
    private Transform mainModel;
    private Transform togGroup;
    private UIToggle mTabProp;
    private UIToggle mTabSkill;
    private Transform scrollView;
    private Transform tipSlotRoot;
    private UICenterOnChild coc;
    /// <summary>
    /// Scroll view position and clip offset captured in OnAwake, so that Reset can put the pages
    /// back where they started.
    /// </summary>
    private Vector3 svPos;
    private Vector2 svOffset;
    private Transform mRoleInfo;
    private Transform mPropInfo;
    private Transform mTitle;
    private Transform mSkillPreview;
    private Transform mSkillList;

    private Panel_Title titlePanel;

    /// <summary>
    /// 1-based tab number parsed from the last character of the selected toggle's name; UpdateMode
    /// and OnInvalidate branch on it.
    /// </summary>
    private int mCurTab = 1;

    /// <summary>
    /// One-shot request read by OnOpen and reset to None there, so the next plain open falls back
    /// to the property tab.
    /// </summary>
    public Mode Sepcified;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_RoleInfo>(this);

        mLabels = UI.GetUIElement<UILabel>(this.transform);
        mSprites = UI.GetUIElement<UISprite>(this.transform);

        mainModel = transform.Find("RoleInfo/MainModel");

        togGroup = transform.Find("PropInfo/togGroup");
        scrollView = transform.Find("PropInfo/ScrollView");

        // Captured before anything scrolls; Reset restores exactly these values.
        svPos = scrollView.localPosition;
        svOffset = scrollView.GetComponent<UIPanel>().clipOffset;

        tipSlotRoot = transform.Find("PropInfo/tipSlotRoot");
        coc = transform.FindChild("PropInfo/ScrollView/grid").GetComponent<UICenterOnChild>();
        // After the view snaps to a page, PageFinish syncs the matching top toggle.
        coc.onFinished = PageFinish;

        mRoleInfo = transform.FindChild("RoleInfo");
        mPropInfo = transform.FindChild("PropInfo");
        mSkillPreview = transform.FindChild("SkillPreview");
        mSkillList = transform.FindChild("SkillList");
        mTitle = transform.FindChild("Title");

        mTabProp = transform.FindChild("tabGroup/Tab1").GetComponent<UIToggle>();
        mTabSkill = transform.FindChild("tabGroup/Tab2").GetComponent<UIToggle>();
        // All three tabs share toggle group 30, so only one stays on, and each tab reports to
        // OnTabChange.
        foreach (UIToggle tab in new[] { mTabProp, mTabSkill, transform.FindChild("tabGroup/Tab3").GetComponent<UIToggle>() })
        {
            tab.group = 30;
            EventDelegate.Add(tab.onChange, OnTabChange);
        }

        titlePanel = transform.Find("Title").GetComponent<Panel_Title>();

        UIDragScrollView[] uids = scrollView.GetComponentsInChildren<UIDragScrollView>();

        foreach (UIDragScrollView uid in uids)
        {
            // Items named "bg" get no tip click, and neither do items whose parent or grandparent
            // is named "page3".
            if (uid.gameObject.name != "bg" && uid.transform.parent.name != "page3" && uid.transform.parent.parent.name != "page3")
                UIEventListener.Get(uid.gameObject).onClick = OnPropClick;
        }

        // onPress fires on both press and release, and the state is ignored, so either one hides
        // the tip.
        UIEventListener.Get(mLabels["Tip"].gameObject).onPress = OnTipClose;
        UIEventListener.Get(mSprites["JobInfo"].gameObject).onClick = OnJobInfo;
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnClickClose;
        UIEventListener.Get(mSprites["EditName"].gameObject).onClick = OnEditName;

        scrollView.GetComponent<UIScrollView>().enabled = false;
    }

    private void OnEditName(GameObject obj)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        var panel = UI.GetPanel<Panel_ChangeName>();
        panel.SetVisible(true);
    }

    private void OnJobInfo(GameObject go)
    {
        // OnInvalidate recreates the model once characterObj is gone.
        GameObject.DestroyImmediate(characterObj);
        var job = UI.GetPanel<Panel_JobChangingNew>();
        SOUND.PlaySound(SOUND_PATH.BtnClick2);
        job.SetVisible(true);
    }

    private void OnTipClose(GameObject go, bool state)
    {
        mSprites["Tip"].alpha = 0;
    }

    public void OnClickClose(GameObject go)
    {
        // Restores the scroll view, destroys the model, selects the first page toggle and hides
        // the panel, then leaves the sections in the tab-1 layout for the next open.
        Reset();
        GameObject.DestroyImmediate(characterObj);
        togGroup.GetChild(0).GetComponent<UIToggle>().value = true;
        SetVisible(false);

        if (UI.GetPanelExist<Panel_JobSkillPreview>())
        {        	
	        Panel_JobSkillPreview skillPreview = UI.GetPanel<Panel_JobSkillPreview>();
	        skillPreview.Release();     	
        }
        
        mSkillPreview.gameObject.SetActive(false);
        mSkillList.gameObject.SetActive(false);
        mRoleInfo.gameObject.SetActive(true);
        mPropInfo.gameObject.SetActive(true);
    }

    protected override void OnSetDepth()
    {
        // Nested panels are stacked above this one; a panel depth of 10 gives the tip 12, the
        // scroll view 13, the job skill preview 14 and the skill list 15.
        int d = GetComponent<UIPanel>().depth + 2;
        mPropInfo.Find("Sprite_Tip").GetComponent<UIPanel>().depth =  d;
        scrollView.GetComponent<UIPanel>().depth = d + 1;
        mSkillPreview.Find("Panel_JobSkillPreview").GetComponent<UIPanel>().depth = d + 2;
        mSkillList.Find("Panel_SkillPreview").GetComponent<UIPanel>().depth = d + 3;
    }

    protected override void OnClose()
    {
        // Hides the resources bar that OnOpen shows.
        UI.GetPanel<Panel_Resources>().SetVisible(false);
        Reset();
        GameObject.DestroyImmediate(characterObj);
        togGroup.GetChild(0).GetComponent<UIToggle>().value = true;
    }

    private void Reset()
    {
        scrollView.localPosition = svPos;
        scrollView.GetComponent<UIPanel>().clipOffset = svOffset;
        // Selecting the property tab lets OnTabChange switch the sections back to the tab-1
        // layout.
        mTabProp.value = true;
    }

    private void OnPropClick(GameObject go)
    {
        // Item names are split on '_' and index 1 is taken, so "item_3" picks slot "3" and text
        // key "RolePage3"; a name with no underscore throws.
        string s = go.name.Split('_')[1];
        Vector3 vTip = GetTipSlot(s);
        mSprites["Tip"].alpha = 1;
        // The tip sits 55 units above its slot.
        mSprites["Tip"].transform.localPosition = vTip + new Vector3(0, 55, 0);
        mLabels["Tip"].text = TEXT.LABEL("RolePage" + s);
    }

    /// <summary>
    /// Linear search of the direct children of tipSlotRoot by name; when no child matches, the
    /// result is the origin.
    /// </summary>
    private Vector3 GetTipSlot(string slotName)
    {
        foreach (Transform child in tipSlotRoot)
        {
            if (child.name == slotName)
            {
                return child.localPosition;
            }
        }
        return Vector3.zero;
    }

    //翻页完成后改变上端tab状态
    private void PageFinish()
    {
        // The last character of the centered page's name is its 1-based number, so "page2" gives 2
        // and turns on toggle index 1; only single-digit page numbers work.
        int select = ((coc.centeredObject).name.Substring((coc.centeredObject).name.Length - 1, 1)).ToInt();
        togGroup.GetChild(select - 1).GetComponent<UIToggle>().value = true;
    }

    protected override void OnOpen()
    {
        UI.GetPanel<Panel_Resources>().SetVisible(true);
        CreateCharacter();
        SetLabels();
        togGroup.GetChild(0).GetComponent<UIToggle>().value = true;
        // The page toggles are set to the first page and then hidden.
        togGroup.gameObject.SetActive(false);
        if (Sepcified != Mode.None)
        {
            UIToggle target = null;
            if (Sepcified == Mode.PropInfo)
            {
                target = mTabProp;
            } 
            else if (Sepcified == Mode.SkillPreview)
            {
                target = mTabSkill;
            }
            else if (Sepcified == Mode.Title)
            {
                target = transform.FindChild("tabGroup/Tab3").GetComponent<UIToggle>();
            }
            // Cleared before the coroutine starts, so the request applies to this open only.
            Sepcified = Mode.None;
            // Delayed a frame so the toggle change lands after the panel's own open-time toggle
            // setup. Mode.Title selects tab 3.
            StartCoroutine(DelayChangeTab(target));
        }
        else
        {
            mTabProp.value = true;
        }

    }

	public void checkRedDot()
	{
       mSprites["SkillEvent"].enabled = PLAYER.SkillUpgradeRedDot;
	}
    
    public void SetSkillRedDot(bool enable)
    {
        mSprites["SkillEvent"].enabled = enable;
    }

    /// <summary>
    /// Waits 0.01 seconds, which is in practice at least one frame, before setting the toggle.
    /// </summary>
    private IEnumerator DelayChangeTab(UIToggle change)
    {
        yield return new WaitForSeconds(0.01f);
        change.value = true;
    }

    public void OnTabChange()
    {
        // UIToggle.current is the toggle whose change is being dispatched, and it is null outside
        // that dispatch.
        if (UIToggle.current)
        {
            var label = UIToggle.current.transform.Find("Background/tab").GetComponent<UILabel>();

            if (UIToggle.current.value)
            {
                string s = UIToggle.current.name;
                // "Tab2" yields 2; only the final character is read.
                mCurTab = (s.Substring(s.Length - 1, 1)).ToInt();
                if (mCurTab == 2 && GuideDoneList.Done != null)
                {
                    GuideDoneList.Done();
                }
                UpdateMode();
                // The selected tab hides its label, and a deselected tab shows it again.
                label.alpha = 0;
            }
            else
                label.alpha = 1;
        }
    }

    public override void CloseAll()
    {
        // Passing null is fine, because OnClickClose never reads its argument.
        OnClickClose(null);
    }

    /// <summary>
    /// Refreshes only the name label, unlike SetLabels.
    /// </summary>
    public void SetName()
    {
        mRoleInfo.FindChild("Label_Name").GetComponent<UILabel>().text = PLAYER.CurrentActorInfo.name;
    }

    private void SetLabels()
    {
        mRoleInfo.FindChild("Label_Name").GetComponent<UILabel>().text = PLAYER.CurrentActorInfo.name;
        mLabels["Levell"].text = "Lv." + PLAYER.CurrentActorInfo.level;
        // Job name, then job level, then the localized "Stage" text, with no separators.
        mLabels["Job"].text = PLAYER.CurrentActor.jobData.GetString("JobName") + PLAYER.CurrentActor.JobLevel.ToString() + TEXT.LABEL("Stage");
        mLabels["PowerValue"].text = TEXT.LABEL("BattlePower") + ":" + PLAYER.Power.ToString();
        mSprites["JobIcon"].spriteName = PLAYER.CurrentActor.jobData.GetString("Icon");
        mLabels["HPValue"].text = PLAYER.Nature[NatureType.PRO_MAX_HP].ToString();
        mLabels["AtkValue"].text = PLAYER.Nature[NatureType.PRO_ATK].ToString();
        mLabels["DefValue"].text = PLAYER.Nature[NatureType.PRO_DEF].ToString();
        mLabels["HitValue"].text = PLAYER.Nature[NatureType.PRO_HIT].ToString();
        mLabels["DodgeValue"].text = PLAYER.Nature[NatureType.PRO_DODGE].ToString();
        mLabels["CritValue"].text = PLAYER.Nature[NatureType.PRO_CRIT].ToString();
        mLabels["TenValue"].text = PLAYER.Nature[NatureType.PRO_TENACITY].ToString();
        // The numeric label keys are widget names; each one shows one PLAYER.Nature entry.
        mLabels["21Value"].text = PLAYER.Nature[NatureType.EFF_DAMAGE_RATIO].ToString();
        mLabels["23Value"].text = PLAYER.Nature[NatureType.EFF_DDAMAGE_RATIO].ToString();
        mLabels["25Value"].text = PLAYER.Nature[NatureType.PRO_MEDICINE_VALUE].ToString();
        mLabels["27Value"].text = PLAYER.Nature[NatureType.EFF_MOVING_SPEED_RATIO].ToString();
        mLabels["22Value"].text = PLAYER.Nature[NatureType.PRO_PENETRATION_ARMOR_LEVEL].ToString();
        mLabels["24Value"].text = PLAYER.Nature[NatureType.PRO_ABSORB_LEVEL].ToString();
        mLabels["26Value"].text = PLAYER.Nature[NatureType.PRO_REBOUND_LEVEL].ToString();
        mLabels["28Value"].text = PLAYER.Nature[NatureType.PRO_CRIT_MULTIPLE_LEVEL].ToString();
        mLabels["29Value"].text = PLAYER.Nature[NatureType.PRO_MEDICINE_CD_NARROW_RATIO].ToString();
        mLabels["210Value"].text = PLAYER.Nature[NatureType.EFF_SHORTEN_SKILL_CD_RATIO].ToString();
        mLabels["211Value"].text = PLAYER.Nature[NatureType.EFF_CONTROL_RESIST_RATIO].ToString();
        // The server RealID and the character uid are joined with no separator, so 12 and 345 show
        // as "UID: 12345".
        mLabels["UID"].text = "UID: " + ServerManager.Instance.CurServer.RealID + PLAYER.current_character_uid.ToString();
    }

    private void CreateCharacter()
    {
        int[] equip = PLAYER.GetCharacterEquipInfo();
        // Slot 8 is zeroed in the array before the model is built; the array must hold at least
        // nine entries.
        equip[8] = 0;

        characterObj = ZooUtil.MakePreviewCharacter(PLAYER.CurrentActorInfo.jobID, equip, mainModel);
        characterObj.transform.localPosition = new Vector3(0, -108.52f, 0);
        characterObj.transform.localScale = Vector3.one * 260f;

        // Removing the collider leaves UI raycasts nothing to hit on the model.
        GameObject.DestroyImmediate(characterObj.GetComponent<BoxCollider>());
    }

    /// <summary>
    /// Tab 1 shows the role and property sections and releases the job skill preview. Tab 2 shows
    /// only the skill preview and list and initializes it. Tab 3 shows the role and title sections.
    /// Any other value changes nothing.
    /// </summary>
    private void UpdateMode()
    {
        if (mCurTab == 1)
        {
            mTitle.gameObject.SetActive(false);
            mPropInfo.gameObject.SetActive(true);
            mRoleInfo.gameObject.SetActive(true);
            mSkillPreview.gameObject.SetActive(false);
            mSkillList.gameObject.SetActive(false);
            if (UI.GetPanelExist<Panel_JobSkillPreview>())
            {
                UI.GetPanel<Panel_JobSkillPreview>().Release();
            }
        }           
        else if (mCurTab == 2)
        {
            mTitle.gameObject.SetActive(false);
            mPropInfo.gameObject.SetActive(false);
            mRoleInfo.gameObject.SetActive(false);
            mSkillPreview.gameObject.SetActive(true);
            mSkillList.gameObject.SetActive(true);
            if (UI.GetPanelExist<Panel_JobSkillPreview>())
            {
                UI.GetPanel<Panel_JobSkillPreview>().Init();
            }
        }
        else if (mCurTab == 3)
        {
            mTitle.gameObject.SetActive(true);
            mRoleInfo.gameObject.SetActive(true);
            mPropInfo.gameObject.SetActive(false);
            mSkillPreview.gameObject.SetActive(false);
            mSkillList.gameObject.SetActive(false);
        }
    }

    public void OnInvalidate()
    {
        // Unity's bool conversion treats a destroyed object as false, so a model destroyed by
        // close or job info is rebuilt here.
        if (!characterObj)
        {
            CreateCharacter();
        }
        SetLabels();
        // The title panel is refreshed only while its tab is showing.
        if (mCurTab == 3)
        {
            titlePanel.OnInvalidate();
        }
    }

}
