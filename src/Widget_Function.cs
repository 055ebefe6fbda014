/*
 * Drives a collapsible main-menu widget of NGUI buttons. Awake caches the child sprites and labels
 * by name, wires one click handler per button and hides the entries that start off. Visibility is
 * then recomputed on demand: OnInvalidate runs UpdateMenuItems, which gates most buttons through
 * Util.Verification.Verify with a per-button id, and then RedDotInvalidate, which either refreshes
 * the mail and job alerts or, while the menu is collapsed, folds every visible alert into one dot
 * on the toggle button. Whenever an entry is shown or hidden, the owning UIGrid is repositioned so
 * the remaining entries close up. A coroutine counts down the GoddessPool timer label, and static
 * callback wrappers let a guide flow react when certain buttons are clicked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DataProperty;
public class Widget_Function : MonoBehaviour
{
    /// <summary>
    /// Sprites under this widget, keyed by name. Every lookup in this class uses the indexer, so a
    /// key missing from the hierarchy throws KeyNotFoundException at the call site.
    /// </summary>
    private Dictionary<string, UISprite> mSprites;
    private Dictionary<string, UILabel> mLabels;
    private GameObject menuGO;
    /// <summary>
    /// Sprites that were under the menu when Awake ran. GetComponentsInChildren without
    /// includeInactive skips objects that were already inactive then, so only those captured here
    /// are re-gated by UpdateMenuItems. GoddessPool and Discount are switched off only after the
    /// capture, so they are in the array but excluded by name later.
    /// </summary>
    private UISprite[] mStored;
    /// <summary>
    /// Starts true to match Awake forcing the menu active. OnToggleClick flips it, and it picks
    /// which branch RedDotInvalidate takes.
    /// </summary>
    private bool isMenuVisible = true;
    /// <summary>
    /// Scratch value written by CheckItem and read straight after by UpdateItem for the same
    /// sprite. For names CheckItem does not handle, it keeps whatever the previous sprite in the
    /// loop set, or 0 before any.
    /// </summary>
    private int m_limitId;
	
	/// <summary>
	/// Static, so one instance is shared by every widget. OnJobClick, OnArenaClick and OnDunClick
	/// call its Done after opening their panel, but only when Done has been set.
	/// </summary>
	public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();
	public static GuideCallBackWrapper GuideBackList = new GuideCallBackWrapper();
	
	
    void Awake()
    {
        // Forcing the menu active before the capture below lets its children count as active for
        // GetComponentsInChildren.
        menuGO = this.transform.Find("menu").gameObject;
        menuGO.SetActive(true);
        mSprites = UI.GetUIElement<UISprite>(this.transform);
        mLabels = UI.GetUIElement<UILabel>(this.transform);
        mStored = menuGO.transform.GetComponentsInChildren<UISprite>();

        // listen to the "Toggle" button click
        UIEventListener.Get(mSprites["Function"].gameObject).onClick += OnToggleClick;

        // listen to the "Mail" button click
        UIEventListener.Get(mSprites["Mail"].gameObject).onClick += OnMailClick;

        // listen to the "Dun" button click
        UIEventListener.Get(mSprites["Dun"].gameObject).onClick += OnDunClick;

        // listen to the "Job" button click
        UIEventListener.Get(mSprites["Job"].gameObject).onClick += OnJobClick;

        // listen to the "welfare" button click
        UIEventListener.Get(mSprites["welfare"].gameObject).onClick += OnWelfareClick;

        // listen to the "Arena" button click
        UIEventListener.Get(mSprites["Arena"].gameObject).onClick += OnArenaClick;

        // listen to the "Journal" button click
        UIEventListener.Get(mSprites["Journal"].gameObject).onClick += OnJournalClick;

        // listen to the "Activity" button click
        UIEventListener.Get(mSprites["Activity"].gameObject).onClick += OnActivityClick;


        // listen to the "Shop" button click
        UIEventListener.Get(mSprites["Shop"].gameObject).onClick += OnShopClick;

        // listen to the "Mount" button click
        UIEventListener.Get(mSprites["Mount"].gameObject).onClick += OnMountClick;

        // listen to the "GoddessPool" button click
        UIEventListener.Get(mSprites["GoddessPool"].gameObject).onClick += OnGoddessClick;

        // listen to the "Discount" button click
        UIEventListener.Get(mSprites["Discount"].gameObject).onClick += OnDiscountClick;

        // listen to the "LuckyDraw" button click
        UIEventListener.Get(mSprites["LuckyDraw"].gameObject).onClick += OnLuckyDrawClick;

        // listen to the "DiamondLuckyDraw" button click
        UIEventListener.Get(mSprites["DiamondLuckyDraw"].gameObject).onClick += OnDiamondLuckyDrawClick;

        // listen to the "BonusTreasure" button click
        UIEventListener.Get(mSprites["BonusTreasure"].gameObject).onClick += OnBonusTreasureClick;
        UIEventListener.Get(mSprites["ChristmasActivity"].gameObject).onClick += OnChristmasActivityClick;
        
        UIEventListener.Get(mSprites["VIP"].gameObject).onClick += OnVIPClick;
		
		
		UIEventListener.Get(mSprites["Recharge"].gameObject).onClick += OnRechargeClick;
        UIEventListener.Get(mSprites["Stronger"].gameObject).onClick += OnStrongerClick;
        UIEventListener.Get(mSprites["Option"].gameObject).onClick += OnOptionClick;
        
        this.transform.FindChild("menu/Money").GetComponent<UIGrid>().Reposition();

        // Both entries start hidden; CheckDiscount and ShowGoddessPool later decide whether they
        // appear.
        mSprites["GoddessPool"].gameObject.SetActive(false);
        mSprites["Discount"].gameObject.SetActive(false);

        GameObject eff = null;
        // The recharge effect is adapted only when recharge is enabled. Otherwise the Recharge
        // button is hidden from the start.
        if (IsRechargeEnable())
        {
            eff = this.transform.Find("menu/Money/Sprite_Recharge/eff_ui_meirichongzhi").gameObject;
            if (eff != null)
            {
                UIAdapterUtil.SetParticleEffectAdapter(eff);
            }
        }
        else
        {
            mSprites["Recharge"].gameObject.SetActive(false);
        }
        // The GoddessPool and ChristmasActivity effects are adapted whether or not their buttons
        // end up visible.
        eff = this.transform.Find("menu/grid1/Sprite_GoddessPool/eff_ui_xuyuanchi").gameObject;
        if (eff != null)
        {
            UIAdapterUtil.SetParticleEffectAdapter(eff);
        }
        eff = this.transform.Find("menu/grid1/Sprite_ChristmasActivity/UI_effect_shengdanxianli").gameObject;
        if (eff != null)
        {
            UIAdapterUtil.SetParticleEffectAdapter(eff);
        }
    }

    private bool IsRechargeEnable()
    {
        // Reads the DailyPay row of GameConfig. Only the exact, case-sensitive string "true" in
        // its default column enables recharge, so "True" or an empty value counts as disabled.
        DataProperty.Data data = DataProperty.DataListManager.inst.GetData("GameConfig", "DailyPay");
        bool isEnable = data.GetString("default") == "true";
        if (isEnable)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Re-evaluates the GoddessPool and Christmas entries each time the widget becomes active.
    /// </summary>
    void OnEnable()
    {
        GoddessPool.CheckVisible();
        CheckChristmasActivity();
    }

    public void OnInit()
    {
    }

    /// <summary>
    /// Discount is shown only when Verify passes for id 120 and GameManager also reports discounts
    /// enabled. grid1 is repositioned in both cases.
    /// </summary>
    public void CheckDiscount()
    {
        if (Util.Verification.Verify(120, PLAYER.CurrentActor, null))
        {
            mSprites["Discount"].gameObject.SetActive(Singleton<GameManager>.inst.IsDiscountEnable);
        }
        else
        {
            mSprites["Discount"].gameObject.SetActive(false);
        }
        RePosGrid1();
    }

    /// <summary>
    /// Only the sprite component's enabled flag changes; the Stronger GameObject's active state is
    /// left untouched.
    /// </summary>
    public void CheckStronger()
    {
        if (Util.Verification.Verify(119, PLAYER.CurrentActor, null))
        {
            mSprites["Stronger"].enabled = true;
        }
        else
        {
            mSprites["Stronger"].enabled = false;
        }
    }
	
    /// <summary>
    /// The order matters. UpdateMenuItems first settles which entries are active, and the
    /// collapsed-menu dot check then counts only alerts whose entry is active.
    /// </summary>
    public void OnInvalidate()
    {
        UpdateMenuItems();
        RedDotInvalidate();
    }
	
	public void SetHideRed(bool enable)
	{
		mSprites["Function"].transform.Find("event").GetComponent<UISprite>().enabled = enable;
	}
	
	/// <summary>
	/// str must be the path of an entry relative to menu that has an event child. Otherwise Find
	/// returns null and the GetComponent call throws.
	/// </summary>
	public void SetItemRed(string str,bool enable)
	{
		this.transform.Find("menu/"+str+"/event").GetComponent<UISprite>().enabled = enable;
	}
    /// <summary>
    /// Activates the tip and passes the discount truncated toward zero, so a minDiscount of 7.9
    /// gives "7".
    /// </summary>
    public void SetShopTip(float minDiscount)
    {
        mSprites["Shop"].transform.FindChild("ListItem_ShopTip").gameObject.SetActive(true);
        ListItem_ShopTip script= mSprites["Shop"].transform.FindChild("ListItem_ShopTip").GetComponent<ListItem_ShopTip>();
        script.SetParam(((int)minDiscount).ToString("G"));
    }
	
	/// <summary>
	/// Each effect follows enable only while its button is in use (recharge enabled, GoddessPool or
	/// ChristmasActivity active). For the others, enable is ignored.
	/// </summary>
	public void setEff(bool enable)
	{
        if (IsRechargeEnable())
        {
            this.transform.Find("menu/Money/Sprite_Recharge/eff_ui_meirichongzhi").gameObject.SetActive(enable);
        }
        if (mSprites["GoddessPool"].gameObject.activeSelf)
        {
            this.transform.Find("menu/grid1/Sprite_GoddessPool/eff_ui_xuyuanchi").gameObject.SetActive(enable);
        }
        if (mSprites["ChristmasActivity"].gameObject.activeSelf)
        {
            this.transform.Find("menu/grid1/Sprite_ChristmasActivity/UI_effect_shengdanxianli").gameObject.SetActive(enable);
        }
    }
    //红点
    public void RedDotInvalidate()
    {
        //更新红点区域
        UISprite mainMenuAlert = mSprites["Function"].transform.Find("event").GetComponent<UISprite>();
        // Expanded menu: each entry shows its own alert, so the toggle's alert is off and the mail
        // and job alerts are recalculated.
        if (isMenuVisible)
        {
            //菜单展开时不显示红点
            mainMenuAlert.enabled = false;

            //邮件红点
            UISprite mail = mSprites["Mail"].transform.Find("event").GetComponent<UISprite>();
            UILabel unReadLabel = mSprites["Mail"].transform.Find("Label").GetComponent<UILabel>();
            // While the mail panel is open, its alert and unread label are cleared. The Mail
            // sprite itself keeps its current enabled state.
            if (UI.GetPanelExist<Panel_Email>() != null && UI.GetPanel<Panel_Email>().IsVisible())
            {
                mail.enabled = false;
                unReadLabel.text = string.Empty;
            }
            else
            {
                // The icon and alert follow IsHaveRedPoint, but any non-empty unread text forces
                // both on. For example, IsHaveRedPoint false with UnreadCnt "3" still shows them.
                mSprites["Mail"].enabled = EmailManager.IsHaveRedPoint;
                mail.enabled = EmailManager.IsHaveRedPoint;
                unReadLabel.text = EmailManager.UnreadCnt;
                if (unReadLabel.text != string.Empty )
                {
                    mSprites["Mail"].enabled = true;
                    mail.enabled = true;
                }
            }

            //转职红点
            mail = mSprites["Job"].transform.Find("event").GetComponent<UISprite>();
            // The job alert, icon and up arrow are all hidden when the job panel is open or when
            // Verify fails for id 89.
            if ((UI.GetPanelExist<Panel_JobChangingNew>() != null && UI.GetPanel<Panel_JobChangingNew>().IsVisible())
                || !Util.Verification.Verify(89, PLAYER.CurrentActor, null))
            {
                //转职打开时隐藏
                mail.enabled = false;
                mSprites["Job"].enabled = false;
                mSprites["up"].enabled = false;
            }
            else
            {
                //检查是否有可转职
                bool enable = PLAYER.CheckJobConditionPassed();

                mail.enabled = enable;
                // The icon is always taken from the current actor's job data, even when enable is
                // false and the sprite is hidden.
                mSprites["Job"].spriteName = PLAYER.CurrentActor.jobData.GetString("Icon");
                mSprites["Job"].enabled = enable;
                mSprites["up"].enabled = enable;
            }
        }
        else
        {
            // Collapsed menu: the toggle's alert is on exactly when some visible entry inside the
            // menu has its alert on.
            bool enable = false;

            //检查菜单头像红点
            enable = CheckMenuItems();

            if (enable)
            {
                mainMenuAlert.enabled = true;
            }
            else
            {
                mainMenuAlert.enabled = false;
            }
        }

    }

    private bool CheckMenuItems()
    {
        // includeInactive is true because menuGO is inactive while collapsed. The parent
        // activeSelf check keeps alerts of hidden entries from counting, so a hidden Discount
        // entry with an enabled event does not light the dot.
        UISprite[] children = menuGO.GetComponentsInChildren<UISprite>(true);
        foreach (UISprite sprite in children)
        {
            if (sprite != null && sprite.gameObject.name == "event" && sprite.enabled && sprite.transform.parent.gameObject.activeSelf)
            {
                return true;
            }
        }
        return false;
    }

    public void OnToggleClick(GameObject go)
    {
        // The flag is flipped before RedDotInvalidate so it takes the branch for the new state.
        // CheckMenuItems includes inactive objects and tests the parent's activeSelf, so
        // activating menuGO afterwards does not change its result.
        isMenuVisible = !isMenuVisible;

        RedDotInvalidate();

        menuGO.SetActive(isMenuVisible);

        // The toggle button points at +90 degrees when expanded and -90 when collapsed.
        if (isMenuVisible)
            mSprites["Function"].transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 90f));
        else
            mSprites["Function"].transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, -90f));

        
    }

    private void UpdateMenuItems()
    {
        foreach (var sprite in mStored)
        {
            // The excluded names are never shown or hidden by this loop. Discount, GoddessPool,
            // LuckyDraw, DiamondLuckyDraw and BonusTreasure have their own methods here.
            // Everything else gets an id from CheckItem and is shown or hidden by UpdateItem.
            // Mount passes through this loop, but UpdateGiftMount runs afterwards, so its decision
            // wins.
            if (sprite.name != "Sprite_Discount" && sprite.name != "Sprite_GoddessPool" && sprite.name != "Sprite_Mail" && sprite.name != "Sprite_Job" && sprite.name != "Sprite_welfare" && sprite.name != "event" && sprite.name != "tip" && sprite.name != "Sprite_LuckyDraw" && sprite.name != "Sprite_DiamondLuckyDraw"&& sprite.name != "Sprite_BonusTreasure")
            {
                CheckItem(sprite);
                UpdateItem(m_limitId, sprite);
            }
        }
        //处理坐骑按钮
        UpdateGiftMount();

        //处理抽奖按钮
        UpdateLuckyDraw();

        //处理钻石抽奖按钮
        UpdateDiamondLuckyDraw();

        //处理圣诞活动按钮
        CheckChristmasActivity();
    }

    /// <summary>
    /// Shows the diamond draw only when it is open and the player meets both the VIP and the level
    /// limit. A missing data row hides the button without a reposition. With no current actor,
    /// nothing changes. grid1 is repositioned only when the active state actually flips.
    /// </summary>
    public void UpdateDiamondLuckyDraw()
    {
        Data data = LuckDraw.DiamondLuckDrawData;
        if (data != null)
        {
            int VIPLimit = data.GetInt("DiamondVIPLimit");
            int LevelLimit = data.GetInt("DiamondLevelLimit");

            if (PLAYER.CurrentActor != null)
            {
                bool reposition = false;

                if (LuckDraw.Inst.IsDiamondOpen)
                {
                    bool isOpen = false;

                    // For example, with DiamondVIPLimit 3 and DiamondLevelLimit 30, a VIP 4 player
                    // at level 20 stays hidden.
                    if (VIPManager.Inst.VIPLevel >= VIPLimit && PLAYER.CurrentActorInfo.level >= LevelLimit)
                    {
                        isOpen = true;
                    }

                    if (isOpen)
                    {
                        if (!mSprites["DiamondLuckyDraw"].gameObject.activeSelf)
                        {
                            mSprites["DiamondLuckyDraw"].gameObject.SetActive(true);
                            reposition = true;
                        }
                    }
                    else
                    {
                        if (mSprites["DiamondLuckyDraw"].gameObject.activeSelf)
                        {
                            mSprites["DiamondLuckyDraw"].gameObject.SetActive(false);
                            reposition = true;
                        }
                    }
                }
                else
                {
                    if (mSprites["DiamondLuckyDraw"].gameObject.activeSelf)
                    {
                        mSprites["DiamondLuckyDraw"].gameObject.SetActive(false);
                        reposition = true;
                    }
                }

                if (reposition)
                {
                    this.transform.Find("menu/grid1").GetComponent<UIGrid>().Reposition();
                }
            }
        }
        else
        {
            mSprites["DiamondLuckyDraw"].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same flow as UpdateDiamondLuckyDraw, except that meeting either the VIP limit or the level
    /// limit is enough.
    /// </summary>
    public void UpdateLuckyDraw()
    {
        Data data = LuckDraw.LuckDrawData;
        if (data != null)
        {
            int VIPLimit = data.GetInt("VIPLimit");
            int LevelLimit = data.GetInt("LevelLimit");

            if (PLAYER.CurrentActor != null)
            {
                bool reposition = false;
                
                if (LuckDraw.Inst.IsOpen)
                {
                    bool isOpen = false;
                    
                    // For example, with VIPLimit 3 and LevelLimit 30, both a VIP 4 player at level
                    // 20 and a VIP 0 player at level 30 see the button.
                    if (VIPManager.Inst.VIPLevel >= VIPLimit)
                    {
                        isOpen = true;
                    }
                    else if (PLAYER.CurrentActorInfo.level >= LevelLimit)
                    {
                        isOpen = true;
                    }

                    if (isOpen)
                    {
                        if (!mSprites["LuckyDraw"].gameObject.activeSelf)
                        {
                            mSprites["LuckyDraw"].gameObject.SetActive(true);
                            reposition = true;
                        }
                    }
                    else
                    {
                        if (mSprites["LuckyDraw"].gameObject.activeSelf)
                        {
                            mSprites["LuckyDraw"].gameObject.SetActive(false);
                            reposition = true;
                        }
                    }
                }
                else
                {
                    if (mSprites["LuckyDraw"].gameObject.activeSelf)
                    {
                        mSprites["LuckyDraw"].gameObject.SetActive(false);
                        reposition = true;
                    }
                }

                if (reposition)
                {
                    this.transform.Find("menu/grid1").GetComponent<UIGrid>().Reposition();
                }
            }
        }
        else
        {
            mSprites["LuckyDraw"].gameObject.SetActive(false);
        }
    }

    public void UpdateGiftMount()
    {
        // The Mount entry stays hidden unless Verify passes for id 110 or for id 118.
        if (!Util.Verification.Verify(110, PLAYER.CurrentActor, null) && !Util.Verification.Verify(118, PLAYER.CurrentActor, null))
        {
            mSprites["Mount"].gameObject.SetActive(false);
            return;
        }
        // Checks run in order: both gifts got hides the button, then mount Lock/Unlock, then pet
        // Lock/Unlock. Pet states matter only when the mount state is neither Lock nor Unlock. For
        // example, mount Got with pet Unlock gives the box sprite with the claim tip.
        if (PLAYER.GiftMountGot == PLAYER.GiftMountMode.Got && PLAYER.GiftPetGot == PLAYER.GiftMountMode.Got)
        {
            mSprites["Mount"].gameObject.SetActive(false);
        }
        else if (PLAYER.GiftMountGot == PLAYER.GiftMountMode.Lock)
        {
            mSprites["Mount"].gameObject.SetActive(true);
            mSprites["Mount"].transform.FindChild("tip").GetComponent<UISprite>().spriteName = "main_img_xyzq";
        }
        else if (PLAYER.GiftMountGot == PLAYER.GiftMountMode.Unlock)
        {
            mSprites["Mount"].gameObject.SetActive(true);
            mSprites["Mount"].transform.FindChild("tip").GetComponent<UISprite>().spriteName = "main_img_djlq";
        }
        else if (PLAYER.GiftPetGot == PLAYER.GiftMountMode.Lock)
        {
            mSprites["Mount"].gameObject.SetActive(true);
            // Only the pet branches replace the main sprite. The mount branches set just the tip
            // and never restore it.
            mSprites["Mount"].spriteName = "main_btn_box1";
            mSprites["Mount"].transform.FindChild("tip").GetComponent<UISprite>().spriteName = "main_img_xyzq";
        }
        else if (PLAYER.GiftPetGot == PLAYER.GiftMountMode.Unlock)
        {
            mSprites["Mount"].gameObject.SetActive(true);
            mSprites["Mount"].spriteName = "main_btn_box1";
            mSprites["Mount"].transform.FindChild("tip").GetComponent<UISprite>().spriteName = "main_img_djlq";
        }
        // menu/grid is repositioned on every path except the early return, even when nothing
        // changed.
        this.transform.Find("menu/grid").GetComponent<UIGrid>().Reposition();
    }
    /// <summary>
    /// Maps a menu entry to its Verify id. Recharge gets -1 when disabled, which UpdateItem treats
    /// as hidden; otherwise it shares id 8 with VIP.
    /// </summary>
    private void CheckItem(UISprite sprite)
    {
        switch (sprite.name)
        {

            case "Sprite_Dun":
                m_limitId = 59;
                break;
            case "Sprite_Journal":
                m_limitId = 11;
                break;
            case "Sprite_Shop":
                m_limitId = 20;
                break;
            case "Sprite_Activity":
                m_limitId = 90;
                break;
            case "Sprite_Arena":
                m_limitId = 12;
                break;
            case "Sprite_Mount":
                m_limitId = 110;
                break;
            case "Sprite_Recharge":
                if (IsRechargeEnable())
                {
                    m_limitId = 8;
                }
                else
                {
                    m_limitId = -1;
                }
                break;
            case "Sprite_VIP":
                m_limitId = 8;
                break;
            case "Sprite_Stronger":
                m_limitId = 119;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// -1 hides the entry without calling Verify. Any other id makes the active state mirror the
    /// Verify result.
    /// </summary>
    private void UpdateItem(int limitID, UISprite sprite)
    {
        if (limitID == -1)
        {
            sprite.gameObject.SetActive(false);
            return;
        }
        if (Util.Verification.Verify(limitID, PLAYER.CurrentActor, null))
        {
            sprite.gameObject.SetActive(true);
        }
        else
        {
            sprite.gameObject.SetActive(false);
        }
    }

    void OnFriendsClick(GameObject go)
    {
        Panel_Friends panel = UI.GetPanel<Panel_Friends>();
        panel.SetVisible(true);

        mSprites["Friends"].transform.Find("event").GetComponent<UISprite>().enabled = false;
    }

    void OnRankClick(GameObject go)
    {
    }

    void OnJobClick(GameObject go)
    {
        Panel_JobChangingNew panel = UI.GetPanel<Panel_JobChangingNew>();
        panel.SetVisible(true);
		// Guide hook: it fires after the panel is opened.
		if(null != GuideDoneList.Done)
        {
            GuideDoneList.Done();
        }
    }

    void OnArenaClick(GameObject go)
    {
        // A player in a team gets a message, and the handler stops before auto-hunt is touched.
        if (TeamManager.InTeam)
        {
            UI.FloatingBox(TEXT.MESSAGE("TeamLeaveDungeon"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }

        //停止自动战斗
        PLAYER.DisableAutoHuntMode();
        // Auto-hunt mode is always disabled. ResetAuto runs only when the player info panel still
        // reports auto-hunting.
        if (UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt())
        {
            PLAYER.ResetAuto();
        }
        
        PLAYER.CheckEnableJJC();
		if(null != GuideDoneList.Done)
        {
            GuideDoneList.Done();
        }
    }
    void OnWelfareClick(GameObject go)
    {
        Panel_Welfare panel = UI.GetPanel<Panel_Welfare>();
        panel.SetVisible(true);
    }
    void OnDunClick(GameObject go)
    {
        // Popups are closed first, so even a refused entry leaves them closed.
        UI.ClosePopupAll();
        if (PLAYER.IsInDungeonMode())
        {
            UI.FloatingBox("Can't enter other battle in Dungeon", 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }

        if (PLAYER.CurrentActor.isTransformer)
        {
            UI.FloatingBox(TEXT.MESSAGE("Dun_isTransformer"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }

        Panel_Battle panel = UI.GetPanel<Panel_Battle>();
        panel.SetVisible(true);
		// Reached only when both the dungeon check and the transformer check pass.
		if(null != GuideDoneList.Done)
        {
            GuideDoneList.Done();
        }
    }
    void OnVIPClick(GameObject go)
    {
        Panel_VIP panel = UI.GetPanel<Panel_VIP>();
        // The panel is initialised in its Normal state before being shown.
        panel.Init(Panel_VIP.State.Normal);
        panel.SetVisible(true);
    }
	
	void OnStrongerClick(GameObject go)
    	{
        		Panel_Stronger panel = UI.GetPanel<Panel_Stronger>();
        		panel.SetVisible(true);
    	}
	void OnRechargeClick(GameObject go)
    	{
        		Panel_WelfareActivity panel = UI.GetPanel<Panel_WelfareActivity>();
        		panel.SetVisible(true);
    	}

    void OnMountClick(GameObject go)
    {
        Panel_PetPreviewNew panel = UI.GetPanel<Panel_PetPreviewNew>();

        // Uses the same precedence as UpdateGiftMount. A locked mount opens the preview in gift
        // mode 1, either state being Unlock sends a claim request, and a locked pet shows the
        // pet's card detail.
        if (PLAYER.GiftMountGot == PLAYER.GiftMountMode.Lock)
        {
            panel.Init(PLAYER.GiftMount, false, false, false);
            panel.GiftMountMode = 1;
            panel.SetVisible(true, true);
        }
        else if (PLAYER.GiftMountGot == PLAYER.GiftMountMode.Unlock || PLAYER.GiftPetGot == PLAYER.GiftMountMode.Unlock)
        {
            NET.GAME_REQ.Request_GetMount();
        }
        else if (PLAYER.GiftPetGot == PLAYER.GiftMountMode.Lock)
        {
            DataProperty.Data PetConfig;
            int PetCardID;
            // The card id comes from the LegendPets column of row 1 in PetConfig, and the card is
            // built from that Card table row.
            PetConfig = DataProperty.DataListManager.inst.GetData("PetConfig", 1);//守护兽神龙
            PetCardID = PetConfig.GetInt("LegendPets");
            Share.CardInfo card = new Share.CardInfo(DataProperty.DataListManager.inst.GetData("Card", PetCardID));
            Panel_ItemDetail panelItemDetail = UI.GetPanel<Panel_ItemDetail>();
            panelItemDetail.SetVisible(true);
            panelItemDetail.Init(card, new Vector3(-20, 265, 0), null);
        }


    }

    /// <summary>
    /// Only sends the request for the default draw type; no panel is opened here.
    /// </summary>
    void OnLuckyDrawClick(GameObject go)
    {
        LuckDraw.Inst.RequestRewardsList((int)ENUM.LuckDrawType.DEFAULT);
    }
    void OnDiamondLuckyDrawClick(GameObject go)
    {
        LuckDraw.Inst.RequestRewardsList((int)ENUM.LuckDrawType.DIAMOND);
    }
    void OnBonusTreasureClick(GameObject go)
    {
        // BonusTreasure state is updated before the panel is shown, so the panel opens on current
        // data.
        BonusTreasure.Update();
        Panel_BonusTreasure panel = UI.GetPanel<Panel_BonusTreasure>();
        panel.SetVisible(true);
    }
    void OnGoddessClick(GameObject go)
    {
        Panel_GoddessPool panel = UI.GetPanel<Panel_GoddessPool>();
        panel.SetVisible(true, false);
    }
    void OnDiscountClick(GameObject go)
    {
        Singleton<GameManager>.inst.ShowDiscountPanel();
    }
    void OnShopClick(GameObject go)
    {
        Panel_ShopSystem panel = UI.GetPanel<Panel_ShopSystem>();
        panel.Init((int)ENUM_SHOP_TYPE.normal);
        panel.SetVisible(true);
    }
    void OnJournalClick(GameObject go)
    {
        Panel_Activity panel = UI.GetPanel<Panel_Activity>();
        panel.SetVisible(true);
    }
    void OnActivityClick(GameObject go)
    {
        Panel_ActivityEntry panel = UI.GetPanel<Panel_ActivityEntry>();
        panel.SetVisible(true);
    }

    void OnMailClick(GameObject go)
    {
        Panel_Email email = UI.GetPanel<Panel_Email>();
        email.SetVisible(true);
    }
    public void HideEmailRedDot()
    {
        mSprites["Mail"].transform.Find("event").GetComponent<UISprite>().enabled = false;
    }

    void OnOptionClick(GameObject go)
    {
        UI.SetVisiblePanel<Panel_QuitToBarrack>(true);
    }

    public bool IsMenuVisible()
    {
        return isMenuVisible;
    }

    /// <summary>
    /// Only alpha changes, so the widget stays active and its click listeners stay wired.
    /// </summary>
    public void SetVisible(bool isVisible)
    {
        GetComponent<UIWidget>().alpha = isVisible ? 1f : 0f;
    }

    #region 女神花园倒计时
    /// <summary>
    /// Counts down the GoddessPool label from the Hours, Minutes and Seconds parts of ts. Any
    /// non-positive span starts at 00:00:00, and the loop then ends at once.
    /// </summary>
    IEnumerator DoTimer(System.TimeSpan ts)
    {
        float lastTime = Time.time;
        int hour = ts.TotalSeconds > 0 ? ts.Hours : 0;
        int minute = ts.TotalSeconds > 0 ? ts.Minutes : 0;
        int second = ts.TotalSeconds > 0 ? ts.Seconds : 0;

        System.DateTime now = System.DateTime.Now;
        // The DateTime serves only to format the time as HH:mm:ss; its date part is today's and is
        // not shown.
        System.DateTime dt = new System.DateTime(now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, hour, minute, second);
        mLabels["GoddessTimer"].text = string.Format("{0:HH:mm:ss}", dt);

        while (hour > 0 || minute > 0 || second > 0)
        {
            // Polled at the end of every frame. It ticks once at least a second of Time.time has
            // passed, and lastTime then jumps to the current time, so a lag of several seconds
            // still counts as one tick.
            if ((Time.time - lastTime) >= 1.0f)
            {
                second = second - 1;
                // Borrowing example: 01:00:00 goes to second -1, which wraps to 59 with minute -1,
                // which wraps to 59 with hour 0, giving 00:59:59.
                if (second < 0)
                {
                    second = 59;
                    minute--;
                }
                if (minute < 0)
                {
                    minute = 59;
                    hour--;
                }
                if (hour < 0)
                {
                    hour = 0;
                }
                lastTime = Time.time;
                now = System.DateTime.Now;
                dt = new System.DateTime(now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, hour, minute, second);
                mLabels["GoddessTimer"].text = string.Format("{0:HH:mm:ss}", dt);
            }
            yield return new WaitForEndOfFrame();
        }

        // At zero the label is cleared, and the pool is hidden and closed only when GoddessPool
        // allows it.
        mLabels["GoddessTimer"].text = string.Empty;

        if (GoddessPool.CanClose)
        {
            HideGoddessPool();
            GoddessPool.Close();
        }
    }

    public void RePosGrid1()
    {
        this.transform.Find("menu/grid1").GetComponent<UIGrid>().Reposition();
    }

    public void HideGoddessPool()
    {
        mSprites["GoddessPool"].gameObject.SetActive(false);
        RePosGrid1();
    }

    public void ShowGoddessPool(System.TimeSpan ts)
    {
        mSprites["GoddessPool"].gameObject.SetActive(true);
        RePosGrid1();
        // When NeedStartTimer is true, the label is just cleared and no countdown runs. Otherwise
        // any running countdown is replaced, and a new one starts only for a positive span.
        if (!GoddessPool.NeedStartTimer)
        {
            // Stopping by name reaches only coroutines started by name, which is why DoTimer is
            // started with a string below.
            this.StopCoroutine("DoTimer");
            if (ts.TotalSeconds > 0)
            {
                this.StartCoroutine("DoTimer", ts);
            }
        }
        else
        {
            mLabels["GoddessTimer"].text = string.Empty;
        }
    }
    #endregion

    public void ShowBonusTreasure(bool isVisible)
    {
        mSprites["BonusTreasure"].gameObject.SetActive(isVisible);
        // The parent grid is repositioned, whatever grid BonusTreasure sits in.
        mSprites["BonusTreasure"].transform.parent.GetComponent<UIGrid>().Reposition();
    }

    public void CheckRedDot()
    {
        mSprites["GoddessPool"].transform.Find("event").GetComponent<UISprite>().enabled = GoddessPool.ShowRedDot;
    }

    void OnChristmasActivityClick(GameObject go)
    {
        Panel_ChristmasActivity panel = UI.GetPanel<Panel_ChristmasActivity>();
        panel.SetVisible(true);
    }

    public void CheckChristmasActivity()
    {
        // The Christmas entry needs Verify to pass for id 129 and GameManager's check. grid1 is
        // repositioned only on the passing path.
        if(Util.Verification.Verify(129, PLAYER.CurrentActor, null))
        {
            mSprites["ChristmasActivity"].gameObject.SetActive (Singleton<GameManager>.inst.ChristmasActivityCheck());
            RePosGrid1();
        }
        else
        {
            mSprites["ChristmasActivity"].gameObject.SetActive(false);
        }
    }
}
