/// <summary>
/// Drives the in-game action bar: the auto-hunt and effect-mask toggles, a collapsible row of menu
/// icons, and situational buttons for pet revival, team dungeon, welfare, honor battle, sharing and
/// family-war observer rewards. Awake finds children by name, records slot positions, builds the
/// menu dictionary and runs each situational Init. UpdateMenuItems packs permitted icons into
/// consecutive slots of mMenuInfo, and OnToggleClick or SetShowItem flip the static showItem flag
/// and tween items between each slot's shown and hidden positions. OnMenuClick routes icon clicks
/// to panels by object name, and Update refreshes the honor-battle countdown each frame.
/// </summary>
public class Widget_Action_new : UnityEngine.MonoBehaviour {
	
	/// <summary>
	/// Size of mMenuInfo; UpdateMenuItems fills at most slots 1 through 7, and slot 0 sits at
	/// Sprite_Char's own position.
	/// </summary>
	private const int MaxItemCnt = 10;

	// 第一排toggle parent
    UIToggle m_toggle_autohunt;
	UIToggle m_toggle_effmask;
	
	UISprite m_toggle_backmask;
	UISprite m_toggle_back;
	
	UISprite m_button_petdie;
	UISprite m_button_FB;
	UISprite m_button_observer;
 
    /// <summary>
    /// Pairs a menu sprite with the two HOTween parameter sets that move it to its shown or hidden
    /// localPosition; SetItemPos rebuilds both whenever the item's slot changes.
    /// </summary>
    private class MenuItem
    {
        public UISprite sprite;
        public Holoville.HOTween.TweenParms showTweenPosition;
        public Holoville.HOTween.TweenParms hideTweenPosition;

        public bool CheckEvent()
        {
            return false;
        }
    }
	
    /// <summary>
    /// Geometry for one slot; Name records which menu object UpdateItem last placed there, and
    /// UpdateHideShowPos matches items against it.
    /// </summary>
    private struct MenuItemInfo
    {
        public int Slot;
        public UnityEngine.Vector3 Pos;
        public string Name;

        public UnityEngine.Vector3 ShowPosition;
        public UnityEngine.Vector3 HidePosition;
    }

    /// <summary>
    /// Keyed by sprite name and filled once in InitMenuList, so two qualifying children with the
    /// same name would make Dictionary.Add throw.
    /// </summary>
    System.Collections.Generic.Dictionary<string, MenuItem> menuItemList = new System.Collections.Generic.Dictionary<string, MenuItem>();
	

	UnityEngine.Transform m_menu;
	UnityEngine.Vector3 welfarePos1 = new UnityEngine.Vector3(-176.7f, -455, 0);
	UnityEngine.Vector3 welfarePos2 = new UnityEngine.Vector3(-282, -455, 0);
	
	Holoville.HOTween.TweenParms showTweenAlpha;
	Holoville.HOTween.TweenParms hideTweenAlpha;
    /// <summary>
    /// Static, so the shown/hidden state of the menu is shared by every instance of this widget and
    /// persists beyond any single one; true means icons belong at their ShowPosition.
    /// </summary>
    public static bool showItem = false;
	/// <summary>
	/// Horizontal spacing between slots; InitSlotPosition reads it once in Awake, so changing it
	/// afterwards does not move existing slots.
	/// </summary>
	public float Xoffset = 101;
	private UnityEngine.Vector3 mStartPos = new UnityEngine.Vector3();
    private int mLastSlot = -1;
    private MenuItemInfo[] mMenuInfo = new MenuItemInfo[MaxItemCnt];

    /// <summary>
    /// Invoked after auto-hunt changes and after the Pet, Char, Equip (when it opens), Guild and
    /// Mount menu entries open their panels.
    /// </summary>
    static public GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();
	
	static public GuideCallBackWrapper GuideBackList = new GuideCallBackWrapper(); // used for go back
    #region Init
    void Awake()
    {
		base.transform.Find("Button_TeamDungeon").gameObject.SetActive(false);

		m_button_petdie = base.transform.Find("Button_PetDie").GetComponent<UISprite>();
		m_button_petdie.gameObject.SetActive(false);
		
		// 第一排toggle parent
		m_toggle_autohunt = base.transform.FindChild("Toggle_AutoHunt").GetComponent<UIToggle>();
		m_toggle_back = m_toggle_autohunt.transform.FindChild("Sprite_bg").GetComponent<UISprite>();
		
		m_toggle_effmask = base.transform.FindChild("Toggle_EffMask").GetComponent<UIToggle>();
		m_toggle_backmask = m_toggle_effmask.transform.FindChild("Sprite_bg").GetComponent<UISprite>();
		// Both auto-hunt handlers run on every value change of the toggle, including changes made
		// from code through SetAutoHuntWork or OnInit.
		EventDelegate.Add(m_toggle_autohunt.onChange, OnToggle_AutoHunt);
		EventDelegate.Add(m_toggle_autohunt.onChange, AutoHuntMode_Switch);
		EventDelegate.Add(m_toggle_effmask.onChange, OnToggle_EffMask);

        m_menu = base.transform.FindChild("Sprite_menu");
		
		m_button_FB = base.transform.Find("Sprite_FB").GetComponent<UISprite>();

		m_button_observer = base.transform.FindChild("Sprite_FBObserver").GetComponent<UISprite>();

		// These static events and the currency refresh all call CheckCharEvent.
		Panel_EquipReInforceLeft.CloseEvent += new System.Action(CheckCharEvent);
		Panel_Mount.CloseEvent += new System.Action(CheckCharEvent);
		Panel_Arena.OnShowFightRec += new System.Action(CheckCharEvent);
		Panel_EquipOperation.OnCheckEvent += new System.Action(CheckCharEvent);
		Panel_Pet.CloseEvent += new System.Action(CheckCharEvent);

		PLAYER.RefreshCurrenciesTask += new System.Action(CheckCharEvent);

        // Order matters: InitSlotPosition reads Sprite_Char's localPosition before InitMenuList
        // raises every menu sprite by 100, so slot 0 keeps the authored position. InitHonorBattle
        // and InitFaceBook run afterwards and assign click handlers with =, replacing any
        // OnMenuClick handler InitMenuList added to those objects.
        InitSlotPosition();  
			
		InitMenuList();
		
		InitWelfare();
		
		InitHonorBattle();

		InitFaceBook();
		
		InitOBGetReward();
	}

    void Start()
    {
        // Places the button a fixed distance above the screen bottom wherever the widget sits:
        // subtracting the widget's own localPosition.y converts into child space. With the widget
        // at y = -300 and GetBottom returning -360, y = 300 - 360 + 70 = 10.
        UnityEngine.Transform emotionTransform = this.transform.FindChild("Button_Emoticon");
        UnityEngine.Vector3 emotPos = emotionTransform.localPosition;
        emotPos.y = -this.transform.localPosition.y + UIAdapterUtil.GetBottom() + 70.0f;
        emotionTransform.localPosition = emotPos;

        // The pet-revive and team-dungeon buttons start 150 above the bottom; SetForChatPos later
        // switches them between 150 and 248.
        UnityEngine.Transform btnpetdieTransform = this.transform.FindChild("Button_PetDie");
        UnityEngine.Vector3 btnpetdiePos = btnpetdieTransform.localPosition;
        btnpetdiePos.y = -this.transform.localPosition.y + UIAdapterUtil.GetBottom() + 150.0f;
        btnpetdieTransform.localPosition = btnpetdiePos;

        UnityEngine.Transform teamTransform = this.transform.FindChild("Button_TeamDungeon");
        UnityEngine.Vector3 teamPos = teamTransform.localPosition;
        teamPos.y = -this.transform.localPosition.y + UIAdapterUtil.GetBottom() + 150.0f;
        teamTransform.localPosition = teamPos; 
    }

	public void ShowTeamDungeon(bool isVisible)
	{
		base.transform.Find("Button_TeamDungeon").gameObject.SetActive(isVisible);
	}
	
	
	public void SetPetDie(bool enable)
	{
		m_button_petdie.gameObject.SetActive(enable);
	}
	
	//检查是否有宠物掉了
	public void Check_PetDie()
	{
		// Shows the revive button as soon as any pet is dead outside dungeon modes; it is hidden
		// only when the loop reaches the last pet without such a case. Inside a dungeon mode no
		// pet qualifies, so the last iteration hides it, and an empty pet list leaves the button
		// unchanged.
		if(m_button_petdie.gameObject == null)
		{
			return;
		}
		
		for(int i = 0; i < PLAYER.m_pet_list.Count; i++)
		{
			if(!PLAYER.m_pet_list[i].IsAlive && PLAYER.DungeonModeInfo == PLAYER.DungeonMode.None)
			{
				if(m_button_petdie.gameObject.activeSelf == false)
				{
					m_button_petdie.gameObject.SetActive(true);
				}
				return;				
			}
			else if(i == PLAYER.m_pet_list.Count -1)
			{			
				m_button_petdie.gameObject.SetActive(false);
			}
		}
	}
	
	public bool IsAutoHuntEnable()
	{
		return m_toggle_autohunt.value;
	}


	public bool IsEffMaskEnable()
	{
		return m_toggle_effmask.value;
	}

	public bool IsShowItem()
	{
		return showItem;
	}
	
	public void SetAutoHuntVisible(bool isEnable)
	{
		m_toggle_autohunt.gameObject.SetActive(isEnable);
	}

	public void SetEffMaskVisible(bool isEnable)
	{
		m_toggle_effmask.gameObject.SetActive(isEnable);
	}
	
	/// <summary>
	/// Assigning the value fires the toggle's onChange handlers, so PLAYER.auto_hunt and auto-hunt
	/// mode follow.
	/// </summary>
	public void SetAutoHuntWork(bool work)
	{
		m_toggle_autohunt.value = work;
	}

	public void SetEffMaskWork(bool work)
	{
		m_toggle_effmask.value = work;
	}
	
	
	public void SetTopItemEnable(string name, bool enable)
	{
		// Targets the "event" child sprite under the named object; a missing child or sprite is
		// silently ignored.
		UnityEngine.Transform trans =  base.transform.Find(name+"/event");
		if(trans != null)
		{
			UISprite icon = trans.GetComponent<UISprite>();
			if(icon != null)
			{
				icon.enabled = enable;
			}	
		}
    }
	
	/// <summary>
	///  角色相关的小红点
	/// </summary>
    public void CheckCharEvent()
    {
        bool charEvent = false;
        foreach (MenuItem item in menuItemList.Values)
        {
            if (item.sprite == null)
			{
				return;
			}

            if (item.sprite.name == "Sprite_Char" || item.sprite.name == "Sprite_Pet" || item.sprite.name == "Sprite_MonsterList" ||
                item.sprite.name == "Sprite_Guild" || item.sprite.name == "Sprite_Firends" || item.sprite.name == "Sprite_Equip" )
            {
            }

        }
    }
   
    void InitMenuList()
    {
        // Each active child UISprite whose name is not excluded becomes a menu item;
        // GetComponentsInChildren without arguments skips inactive objects. The show target is the
        // authored position, then the sprite moves up 100 and that spot becomes the hide target,
        // so items start hidden.
        foreach (UISprite sprite in base.GetComponentsInChildren<UISprite>())
        {
            if (sprite.name != "Button_Emoticon" && sprite.name != "Button_TeamDungeon" && sprite.name != "Button_PetDie" && sprite.name != "Sprite_bg" && sprite.name != "Sprite_On" && sprite.name != "event" && sprite.name != "welfareIcon" && sprite.name != "Sprite_FBObserver")
            {
                MenuItem item = new MenuItem();
                item.sprite = sprite;
                item.showTweenPosition = new Holoville.HOTween.TweenParms().Prop("localPosition", sprite.cachedTransform.localPosition);
                // Hidden is always 100 above shown, the same offset InitSlotPosition uses, so
                // authored and slot-based targets agree.
                sprite.cachedTransform.localPosition += new UnityEngine.Vector3(0, 100, 0);
                item.hideTweenPosition = new Holoville.HOTween.TweenParms().Prop("localPosition", sprite.cachedTransform.localPosition);
                UIEventListener.Get(sprite.cachedGameObject).onClick += this.OnMenuClick;
                menuItemList.Add(item.sprite.name, item);
            }
        }
        showTweenAlpha = new Holoville.HOTween.TweenParms().Prop("alpha", 1);
        hideTweenAlpha = new Holoville.HOTween.TweenParms().Prop("alpha", 0);
    }
    #endregion
	
	//处理在线领取
	public void InitWelfare()
	{
		// Hidden in dungeons, JJC and PVP maps. A running countdown takes precedence: the button
		// shows with its Widget_Timer enabled and the event sprite off. Otherwise, if the reward
		// can be received, the event sprite turns on and the label shows text 5117; in every
		// remaining case the button is hidden.
		UnityEngine.GameObject obj = base.transform.Find("Sprite_Welfare").gameObject;
		if (PLAYER.IsInDungeon || Singleton<JJCManager>.inst.isJJC || Singleton<MapManager>.inst.PVPType != Util.PVPType.None)
		{//隐藏
			obj.SetActive(false);
			return;
		}
		
		UILabel time = base.transform.Find("Sprite_Welfare/Label_WelfareTime").GetComponent<UILabel>();
		UISprite eventobj = obj.transform.Find("event").GetComponent<UISprite>();
		eventobj.enabled = false;

		
		if (PLAYER.RestOnlineTime.TotalSeconds > 0)//需要计时
		{
			obj.SetActive(true);
			time.GetComponent<Widget_Timer>().enabled = true;
			return;
		}
		
		if(PLAYER.CanReceiveOnlineWelfare)
		{
			obj.SetActive(true);
			eventobj.enabled = true;
			time.text = TEXT.LABEL(5117);
			return;
		}
		obj.SetActive(false);	
	}

    System.Collections.IEnumerator DoTimer(System.TimeSpan ts, UILabel label)
    {
        float lastTime = UnityEngine.Time.time;
        int hour = ts.TotalSeconds > 0 ? ts.Hours : 0;
        int minute = ts.TotalSeconds > 0 ? ts.Minutes : 0;
        int second = ts.TotalSeconds > 0 ? ts.Seconds : 0;

        System.DateTime now = System.DateTime.Now;
        System.DateTime dt = new System.DateTime(now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, hour, minute, second);

        label.text = string.Format("{0:HH:mm:ss}", dt);

        while (hour > 0 || minute > 0 || second > 0)
        {
            if (UnityEngine.Time.time - lastTime >= 1)
            {
                second--;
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
                lastTime = UnityEngine.Time.time;
                now = System.DateTime.Now;
                dt = new System.DateTime(now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, hour, minute, second);
                label.text = string.Format("{0:HH:mm:ss}", dt);
            }
            yield return new UnityEngine.WaitForEndOfFrame();
        }

        label.text = TEXT.LABEL(5117);
    }
	
    void InitSlotPosition()
    {
        // Uses local position, matching how the slot positions are later applied as localPosition.
        mStartPos = this.transform.Find("Sprite_Char").localPosition;
        // Slot i lies i * Xoffset right of Sprite_Char. With Xoffset 101 and Sprite_Char at x =
        // -400, slot 3 is at x = -97, and its hidden position has the same x with y + 100.
        for(var i = 0; i < MaxItemCnt; ++i)
        {
            mMenuInfo[i].Slot = i;
            mMenuInfo[i].Pos = new UnityEngine.Vector3(mStartPos.x + i * Xoffset, mStartPos.y, mStartPos.z);

            mMenuInfo[i].ShowPosition = new UnityEngine.Vector3(mMenuInfo[i].Pos.x, mMenuInfo[i].Pos.y, mMenuInfo[i].Pos.z);

            mMenuInfo[i].HidePosition = new UnityEngine.Vector3(mMenuInfo[i].Pos.x, mMenuInfo[i].Pos.y + 100, mMenuInfo[i].Pos.z);
        }
    }

    /// <summary>
    /// Places one menu object and returns the slot for the next. An object passing
    /// Util.Verification.Verify(limitID, ...) is activated, named into mMenuInfo[slot] and advances
    /// the count; a failing one is deactivated and, with changePos, parked at slot 0's position
    /// because retSlot stays 0. Sprite_System skips verification and takes the current slot without
    /// advancing it.
    /// </summary>
    int UpdateItem(int limitID, int slot, UnityEngine.Transform trans, bool changePos)
    {
        var retSlot = 0;
        //特殊处理设置
        if(trans.gameObject.name == "Sprite_System")
        {
            mMenuInfo[slot].Name = trans.gameObject.name;
            retSlot = slot;
			//设置位置
			if(changePos)
			{			
				if(showItem)
				{
					trans.localPosition = mMenuInfo[retSlot].ShowPosition;
				}
				else
				{
					trans.localPosition = mMenuInfo[retSlot].HidePosition;
				}
			}
            return retSlot;
        }
        //放到菜单上显示的处理
        if(Util.Verification.Verify(limitID, PLAYER.CurrentActor))
        {
            mMenuInfo[slot].Name = trans.gameObject.name;
            trans.gameObject.SetActive(true);
            retSlot = slot;
            ++slot;
        }
        else
            trans.gameObject.SetActive(false);
		//设置位置
		if(changePos)
		{
			// With changePos the object jumps straight to the state given by showItem, with no
			// tween.
			if(showItem)
			{
				trans.localPosition = mMenuInfo[retSlot].ShowPosition;
			}
			else
			{
				trans.localPosition = mMenuInfo[retSlot].HidePosition;
			}
		}
        return slot;
    }

	//外部调用
    public void UpdateMenuItems(bool updatePosition = true)
    {
        // Slot 0 belongs to Sprite_Char, so packing starts at 1. If Pet and Mount fail their
        // checks, Equip gets 1, Guild 2, Firends 3, Artifact 4 and Sprite_System 5, leaving no
        // gaps. Every object looked up here must exist, since UpdateItem dereferences it.
        var slot = 1;
        slot = UpdateItem(55, slot, base.transform.Find("Sprite_Equip"), updatePosition);
        slot = UpdateItem(44, slot, base.transform.Find("Sprite_Pet"), updatePosition);
        slot = UpdateItem(72, slot, base.transform.Find("Sprite_Mount"), updatePosition);       
        slot = UpdateItem(23, slot, base.transform.Find("Sprite_Guild"), updatePosition);
        slot = UpdateItem(18, slot, base.transform.Find("Sprite_Firends"), updatePosition);
        slot = UpdateItem(74, slot, base.transform.Find("Sprite_Artifact"), updatePosition);
        slot = UpdateItem(0, slot, base.transform.Find("Sprite_System"), updatePosition);
        CheckCharEvent();
    }

    /// <summary>
    /// Items whose name is recorded in no slot, such as Sprite_Char, keep the tween targets set in
    /// InitMenuList.
    /// </summary>
    void UpdateHideShowPos(MenuItem item)
    {
        for(var i = 0; i < MaxItemCnt; ++i)
        {
            var name = mMenuInfo[i].Name;
            if (item.sprite.gameObject.name == name)
            {
                SetItemPos(item, i);
            }
        }
    }

    /// <summary>
    /// Rebuilds both tweens for the slot and snaps the sprite to the opposite end first: with
    /// showItem true it starts at HidePosition so the show tween has a path, otherwise at
    /// ShowPosition. showItem must already hold the new state when this runs.
    /// </summary>
    void SetItemPos(MenuItem item, int posIndex)
    {
        item.hideTweenPosition = new Holoville.HOTween.TweenParms().Prop("localPosition", mMenuInfo[posIndex].HidePosition);
        item.showTweenPosition = new Holoville.HOTween.TweenParms().Prop("localPosition", mMenuInfo[posIndex].ShowPosition);
        if (showItem)
        {
            item.sprite.cachedTransform.localPosition = mMenuInfo[posIndex].HidePosition;
        }
        else
        {
            item.sprite.cachedTransform.localPosition = mMenuInfo[posIndex].ShowPosition;
        }
    }

    public void OnInit()
    {
        // Restores both toggles from saved state; the assignments fire the onChange handlers,
        // which write PLAYER.auto_hunt and PLAYER.eff_mask back and may switch auto-hunt mode.
        m_toggle_autohunt.value = PLAYER.auto_hunt;
        m_toggle_effmask.value = CFG.isEnableMaskEff;
    }

	public void AutoHuntMode_Switch()
	{
		// Notifies the guide on every change, on or off.
		if (GuideDoneList.Done != null)
        {
            GuideDoneList.Done();
        }
		
		// Turning on only sets the flag; turning off stops the auto-hunt timer only when the mode
		// was on, so repeated off changes do not call it again.
		if(m_toggle_autohunt.value)
		{
			PLAYER.auto_hunt_mode = true;
		}
		else if(PLAYER.auto_hunt_mode)
		{
			PLAYER.auto_hunt_mode = false;
			Singleton<GameManager>.inst.StopAutoHuntTimer();
		}
	}

	public void OnToggle_AutoHunt()
    {
        PLAYER.auto_hunt = m_toggle_autohunt.value;
		// The background sprite is visible only while the toggle is off; OnToggle_EffMask does the
		// same for its mask.
		m_toggle_back.enabled = !PLAYER.auto_hunt;
    }

    public void OnToggle_EffMask()
    {
        PLAYER.eff_mask = m_toggle_effmask.value;
		m_toggle_backmask.enabled = !PLAYER.eff_mask;
	}

    public void SetShowItem()
    {
        // One-way: only expands the menu. Unlike OnToggleClick it neither reassigns slots nor
        // touches Panel_PlayerInfoSimple, and tweens over 0.6 s; Inventory, Welfare and
        // HonorBattle stay in place.
        if (Widget_Action_new.showItem)
            return;
        Widget_Action_new.showItem = !Widget_Action_new.showItem;
        foreach (MenuItem item in menuItemList.Values)
        {
            if (item.sprite.name == "Sprite_Inventory" || item.sprite.name == "Sprite_Welfare" || item.sprite.name == "Sprite_HonorBattle")
            {
            }
            else
            {
                UpdateHideShowPos(item);
                Holoville.HOTween.HOTween.To(item.sprite.cachedTransform, 0.6f, item.showTweenPosition);
            }
        }
   
    }

	
    public void OnToggleClick(UnityEngine.GameObject go)
    {
        // The flag flips first so UpdateMenuItems(false) and SetItemPos see the new state; passing
        // false assigns slots without moving anything, leaving motion to the tweens.
        Widget_Action_new.showItem = !Widget_Action_new.showItem;
		
        if (menuItemList == null)
            return;
		
		UpdateMenuItems(false);
		
        foreach (MenuItem item in menuItemList.Values)
        {
            // Inventory, Welfare, HonorBattle and FB are never tweened here; every other item,
            // Sprite_Char included, slides over 0.4 s.
            if (item.sprite.name == "Sprite_Inventory" || item.sprite.name == "Sprite_Welfare" || item.sprite.name == "Sprite_HonorBattle" || item.sprite.name == "Sprite_FB")
            {
            }
            else
            {
                UpdateHideShowPos(item);
                if (Widget_Action_new.showItem)
                {
                    Holoville.HOTween.HOTween.To(item.sprite.cachedTransform, 0.4f, item.showTweenPosition);
                }
                else
                {
                    UI.GetPanel<Panel_PlayerInfoSimple>().ShowMenu(true);

                    Holoville.HOTween.HOTween.To(item.sprite.cachedTransform, 0.4f, item.hideTweenPosition);
                }
            }
        }  
   		// Opening the menu hides the player-info panel's menu and calls notInvalidate_TargetHud
   		// when the target HUD is visible; closing shows that menu again.
   		if (Widget_Action_new.showItem)
		{
			UI.GetPanel<Panel_PlayerInfoSimple>().ShowMenu(false);
			
            if (UI.GetPanel<Panel_PlayerInfoSimple>().IsVisible_TargetHud())
            {
                UI.GetPanel<Panel_PlayerInfoSimple>().notInvalidate_TargetHud();
            }
		}
		else
		{
			UI.GetPanel<Panel_PlayerInfoSimple>().ShowMenu(true);
		}
       
    }

	
    void OnMenuClick(UnityEngine.GameObject go)
    {	
		// Every click closes popups first, then routes by object name; a name with no branch does
		// nothing further.
		UI.ClosePopupAll();
	
        if (go.name == "Sprite_Inventory")
        {
            Panel_PackageNew panel = UI.GetPanel<Panel_PackageNew>();
            panel.SetVisible(true);
        }
        else if (go.name == "Sprite_Pet")
        {
			// The same permission id 44 that UpdateItem checks for the Sprite_Pet icon.
			if(!Util.Verification.Verify(44, PLAYER.CurrentActor))
			{
			    return;
			}
            UI.ClosePopupAll();

            // Tab choice: with only 80 granted the panel opens with Init(1), with only 78 with
            // Init(0); with both or neither PLAYER.ShowPetTreasure chooses 0 over 1.
            bool showPet = Util.Verification.Verify(80, PLAYER.CurrentActor);
            bool showBaby = Util.Verification.Verify(78, PLAYER.CurrentActor);

            Panel_Pet panel = UI.GetPanel<Panel_Pet>();
            if (showPet && !showBaby)
            {
                panel.Init(1);
                panel.SetVisible(true);
            }
            else if (showBaby && !showPet)
            {
                panel.Init(0);
                panel.SetVisible(true);
            }
            else
            {
                if (PLAYER.ShowPetTreasure())
                {
                    panel.Init(0);
                }
                else
                {
                    panel.Init(1);
                }
                panel.SetVisible(true);
            }
            
			if (GuideDoneList.Done != null)
            {
                GuideDoneList.Done();
            }
        }
        else if (go.name == "Sprite_Char")
        {
            UI.ClosePopupAll();
			UI.SetVisiblePanel<Panel_RoleInfo>(true);

			if (GuideDoneList.Done != null)
            {
                GuideDoneList.Done();
            }
        }
        else if (go.name == "Sprite_Equip")
        {
			// Requires CheckRefineUnlock, then at least one equipSlots UID that resolves to a card
			// of type EQUIP; otherwise a floating message appears and no panel opens.
			if(PLAYER.CheckRefineUnlock() == false)
			{
				UI.FloatingBox(TEXT.MESSAGE("Function_Closed"));
				return;
			}
			
			//判断是否拥有装备
			bool ishaveEquip = false;
			for(int i = 0;i<PLAYER.equipSlots.Length;i++)
			{
				Share.CardInfo equipCard = PLAYER.GetCardByUID(PLAYER.equipSlots[i]);
				if(equipCard != null)
				{
					if(equipCard.Type == (int)Share.CardType.EQUIP)
					{
						ishaveEquip = true;
						break;
					}
				}

			}
			
			if(ishaveEquip)
			{
				Panel_EquipOperation panel = UI.GetPanel<Panel_EquipOperation>();
				panel.Init();
				panel.EnterFromEquipUI();
				panel.SetVisible(true);

				if (GuideDoneList.Done != null)
				{
					GuideDoneList.Done();
				}
			}
			else
			{
		        UI.FloatingBox(TEXT.MESSAGE("EquipFir"));
			}
        }
		else if (go.name == "Sprite_Firends")
        {
            Panel_Friends panel = UI.GetPanel<Panel_Friends>();
            panel.SetVisible(true);
		}
		else if (go.name == "Sprite_Guild")
        {
            // Members open Panel_Camp on page 0; others get the camp selection panel.
            if (PLAYER.IsAlreadyJoin)
            {
                Panel_Camp panel = UI.GetPanel<Panel_Camp>();
                panel.Init(0);
                panel.SetVisible(true);
            }
            else
            {
                Panel_CampSelect panelselect = UI.GetPanel<Panel_CampSelect>();
                panelselect.Init(false);
                panelselect.SetVisible(true);
            }
			
			if (GuideDoneList.Done != null)
            {
                GuideDoneList.Done();
            }
		}
		else if (go.name == "Sprite_Mount")
        {
			Panel_MountNew panel = UI.GetPanel<Panel_MountNew>();
			panel.SetVisible(true);

            if (GuideDoneList.Done != null)
            {
                GuideDoneList.Done();
            }
        }
		else if (go.name == "Sprite_MonsterList")
        {
            UI.SetVisiblePanel<Panel_MonsterCardMain>(true);
        }
		else if (go.name == "Sprite_System")
        {
            Panel_Option panel = UI.GetPanel<Panel_Option>();
            panel.SetVisible(true);
        }
		else if (go.name == "Sprite_Welfare")
        {
            Panel_Welfare panel = UI.GetPanel<Panel_Welfare>();
            panel.SetVisible(true);
			panel.ShowOnline();
        }
	}

    public void SetPackageEnable(bool enable)
    {
        UnityEngine.GameObject pkgGostObj = base.transform.FindChild("Sprite_Inventory").gameObject;
        if (enable)
        {
            pkgGostObj.SetActive(true);
        }
        else
        {
            pkgGostObj.SetActive(false);
        }
    }

    public void SetSkillWidgetEnable(bool isEnable)
    {
    }

    float showPanelTime = 0;
    bool isTiming = false;
    /// <summary>
    /// Restarts the emoticon panel's countdown; it matters only while PanelTimer is running.
    /// </summary>
    public void ResetPanelLimitTime()
    {
        showPanelTime = UnityEngine.Time.time;
    }

    /// <summary>
    /// Checks once per frame while isTiming; once more than limitTime seconds pass since
    /// showPanelTime, the panel is hidden and isTiming cleared, ending the loop. With limit 5 and
    /// showPanelTime 10.0 it closes on the first frame after 15.0; moving showPanelTime forward
    /// slides that deadline.
    /// </summary>
    System.Collections.IEnumerator PanelTimer(IPanel targetPanel, float limitTime)
    {
        while (isTiming)
        {
            if (UnityEngine.Time.time - showPanelTime > limitTime)
            {
                targetPanel.SetVisible(false);
                isTiming = false;
                yield return null;
            }

            yield return new UnityEngine.WaitForEndOfFrame();
        }
    }
	
    public void OnButton_Emoticon()
    {
        // Toggles the panel, then only if it ended visible moves it to the sum of the widget's and
        // the button's local positions. isTiming keeps a single PanelTimer running; later opens
        // just restart its countdown.
        UI.TogglePanel<Panel_Emoticon>();
        Panel_Emoticon panel = UI.GetPanel<Panel_Emoticon>();

        if ( panel != null && panel.IsVisible() )
        {
            UnityEngine.Vector3 myPos = this.transform.localPosition;
            UnityEngine.Transform tran = this.transform.FindChild("Button_Emoticon");
            myPos += tran.localPosition;

            panel.gameObject.transform.localPosition = myPos;

            if (!isTiming)
            {
                showPanelTime = UnityEngine.Time.time;

                isTiming = true;
                StartCoroutine(PanelTimer(panel, 5));
            }
            else
            {
                showPanelTime = UnityEngine.Time.time;
            }
        }
    }

	public void OnButton_TeamDungeon()
	{
		TeamManager.SetTeamType(TeamManager.TeamType);
		TeamManager.GetTeamTypeList(TeamManager.TeamType);
	}
	
	public void OnButton_PetDie()
	{
		// Refused in any dungeon mode, matching Check_PetDie; otherwise opens Panel_Pet with
		// Init(1).
		if(PLAYER.DungeonModeInfo != PLAYER.DungeonMode.None)
		{
			UI.FloatingBox(TEXT.MESSAGE("NotOpenPet"));
			return;
		}		
		
		Panel_Pet panel = UI.GetPanel<Panel_Pet>();
		panel.Init(1);
		panel.SetVisible(true);			
	}

	public void SetForChatPos(bool isHide)
	{
		// Both buttons keep fixed x values (-720 and -645) and take y as an offset above the
		// screen bottom: 150 when isHide is true, 248 otherwise. Each Vector2 converts to a
		// Vector3 with z = 0.
		if(isHide)
		{
			UnityEngine.Vector3 wpos = this.transform.localPosition;
			float y = -wpos.y + UIAdapterUtil.GetBottom() + 150.0f;
			
			m_button_petdie.transform.localPosition = new UnityEngine.Vector2(-720, y);
			this.transform.Find("Button_TeamDungeon").transform.localPosition = new UnityEngine.Vector2(-645, y);
		}
		else
		{
			float y = -this.transform.localPosition.y +UIAdapterUtil.GetBottom() + 248.0f;
			
			m_button_petdie.transform.localPosition = new UnityEngine.Vector2(-720, y);
			this.transform.Find("Button_TeamDungeon").transform.localPosition = new UnityEngine.Vector2(-645, y);
		}
	}
	
	public void SetForWelfarePos(bool isHide)
	{
		if(isHide)
		{
			// Absolute positions: isHide puts the welfare button at x = -140, otherwise -245, with
			// y = -350 in both.
			this.transform.Find("Sprite_Welfare").transform.localPosition = new UnityEngine.Vector2(-140, -350);
		}
		else
		{
			this.transform.Find("Sprite_Welfare").transform.localPosition = new UnityEngine.Vector2(-245, -350);
		}
	}
	/// <summary>
	/// Gates the per-frame work in Update; set true only after InitHonorBattle shows the button and
	/// fetches its label, so Update never reads an unassigned label.
	/// </summary>
	bool mShowHonorBattle = false;
	UILabel mHonorBattleTimeLabel = null;
	public void InitHonorBattle()
	{
		UnityEngine.GameObject obj = base.transform.Find("Sprite_HonorBattle").gameObject;
		mShowHonorBattle = false;
		// Hidden in dungeons, JJC and PVP maps, and also anywhere outside town.
		if (PLAYER.IsInDungeon || Singleton<JJCManager>.inst.isJJC || Singleton<MapManager>.inst.PVPType != Util.PVPType.None)
		{//隐藏
			obj.SetActive(false);
			return;
		}
		if(!Singleton<MapManager>.inst.IsTown())
		{
			obj.SetActive(false);
			return;
		}
		obj.SetActive(true);
		mHonorBattleTimeLabel = obj.transform.FindChild("Label").GetComponent<UILabel>();
		mShowHonorBattle = true;
		// Assignment with = replaces any earlier click handler on this object.
		UIEventListener.Get(obj).onClick = OnHonorBattleClick;
	}

	void OnHonorBattleClick(UnityEngine.GameObject obj)
	{
		// Uses the same join flag as the Guild menu branch.
		if(PLAYER.IsAlreadyJoin == false)
		{
			UI.FloatingBox(TEXT.MESSAGE("HonorNotOpen"));
			return;
		}
		Panel_HonorBattle panel = UI.GetPanel<Panel_HonorBattle>();
		panel.SetVisible(true);
	}

	public void InitOBGetReward()
	{
		FamilyBattleManager fbm = FamilyBattleManager.inst;
		// Only an audience member during a family war can see the button: while the reward count
		// is below 1 in SemiProcess or below 2 in FinalProcess. One reward taken in the semi stage
		// hides it until the final stage. The click handler is assigned in every case, replacing
		// earlier ones.
		if(fbm.isInFamilyWar && fbm.IsAudience)
		{
			if(PLAYER.Currrencise[CurrenciesType.FamilyWarObserverReward] < 1 && fbm.myState == FamilyBattleManager.State.SemiProcess)
			{
				m_button_observer.gameObject.SetActive(true);
			}
			else if(PLAYER.Currrencise[CurrenciesType.FamilyWarObserverReward] < 2 && fbm.myState == FamilyBattleManager.State.FinalProcess)
			{
				m_button_observer.gameObject.SetActive(true);	
			}
			else
			{
				m_button_observer.gameObject.SetActive(false);
			}
		}
		else
		{
			m_button_observer.gameObject.SetActive(false);
		}
		UIEventListener.Get(m_button_observer.gameObject).onClick = OnOBClick;

	}

	void OnOBClick(UnityEngine.GameObject obj)
	{
		FamilyBattleManager fbm = FamilyBattleManager.inst;
		fbm.Request_OBReward();
	}

	void Update()
	{
		if(mShowHonorBattle)
		{
			// Compares the synced time with the start time each frame. More than one day shows
			// whole days truncated, so 2.7 days gives 2; otherwise the in-battle label, or hours,
			// minutes and seconds without zero padding, so 1 h 5 min 3 s shows "1:5:3".
			System.DateTime data = Singleton<RefreshTimer>.inst.GetSyncTime();
			HonorBattleManager honorBattleMgr = Singleton<HonorBattleManager>.inst;
			System.TimeSpan ts = honorBattleMgr.StartTime - data;

			if(ts.TotalDays > 1)
			{
				int day = (int)ts.TotalDays;
				mHonorBattleTimeLabel.text =  string.Format(TEXT.LABEL("RestDay"), day);
			}
			else if(honorBattleMgr.InBattleTime)
			{
				mHonorBattleTimeLabel.text = TEXT.LABEL("HonorInBattle");
			}
			else
			{
				mHonorBattleTimeLabel.text = ts.Hours + ":" + ts.Minutes + ":" + ts.Seconds;
			}
		}
	}
	
	void InitFaceBook()
	{
		// The share button appears only in town when CFG.IsGiftEnable allows it, and only then is
		// its handler attached.
		if(Singleton<MapManager>.inst.IsTown())
		{
			if(CFG.IsGiftEnable())
			{
				m_button_FB.gameObject.SetActive(true);
				
				UIEventListener.Get(m_button_FB.gameObject).onClick = OnFBClick;	
			}
			else
			{
				m_button_FB.gameObject.SetActive(false);
			}
		}
		else
		{
			m_button_FB.gameObject.SetActive(false);
		}
	}	
	
	public void SetItemStatus(string str, bool enable)
	{
		// Toggles the UISprite on the named object itself, unlike SetTopItemEnable which targets
		// its "event" child; a missing object is ignored.
		UnityEngine.Transform trans = base.transform.Find(str);
		if(trans != null)
		{
			trans.GetComponent<UISprite>().enabled = enable;
		}		
	}
	
	void OnFBClick(UnityEngine.GameObject obj)
	{
		UnityEngine.Debug.Log("OnFBClick");
		Panel_FBShare panel = UI.GetPanel<Panel_FBShare>();
		panel.SetVisible(true);
	}
}
