/*
 * Keeps the sound and display toggles in step with CFG flags, and links menu buttons to account,
 * bulletin and gift-code actions. BindUI finds children by fixed paths and attaches handlers once
 * on awake. OnOpen then copies the current CFG values into the toggles. Most toggle handlers write
 * the new value back to CFG and pass it on to PLAYER or SOUND. The mask-PC handler instead calls
 * OnMask on the mini map when that panel is visible. The gift-code popup is a child object that is
 * shown by the gift button, and hidden by its backdrop or after a code is sent.
 */
using UnityEngine;

/// <summary>
/// Panel_Settings
/// </summary>
public class Panel_Option : IPanel
{
    #region UIVar
    private UIToggle m_toggle_sound_bgm;
    private UIToggle m_toggle_sound_sound; 
    private UIToggle m_toggle_display_team;
    private UIToggle m_toggle_display_group;
    private UIToggle m_toggle_mask_pc;
    private UIToggle m_toggle_mask_eff;
    private GameObject giftPackage,giftBg;
    private GameObject gitActive;
    private GameObject m_BindGuest;
    private GameObject m_UserCenter;
	#endregion

	protected override void OnAwake()
	{
		UI.AddPanel<Panel_Option>(this);
        EnableFade(0.15f, 0.15f);

        // ui
        BindUI();  
	}

	void BindUI()
	{
        Transform t_graphics = transform.FindChild("_Group_Graphic");
        m_toggle_display_team=t_graphics.FindChild("CheckBox_DisPlayTeam").GetComponent<UIToggle>();
        m_toggle_display_group = t_graphics.FindChild("CheckBox_DisPlayGroup").GetComponent<UIToggle>();
        m_toggle_mask_pc = t_graphics.FindChild("CheckBox_MaskPC").GetComponent<UIToggle>();
        m_toggle_mask_eff=t_graphics.FindChild("CheckBox_MaskEff").GetComponent<UIToggle>();

        Transform t_sound = transform.FindChild("_Group_Sound");
        m_toggle_sound_bgm = t_sound.FindChild("CheckBox_BGM").GetComponent<UIToggle>();
        m_toggle_sound_sound = t_sound.FindChild("CheckBox_Sound").GetComponent<UIToggle>();
        giftPackage = transform.Find("GiftsPackage").gameObject;
        giftBg = transform.Find("GiftsPackage/bg").gameObject;
		gitActive = transform.Find("_Group_Menu/Sprite_Gift").gameObject;
        // Tapping the popup backdrop closes it without sending a code.
        UIEventListener.Get(giftBg).onClick=CloseGift;
        giftPackage.SetActive(false);
        m_BindGuest = transform.Find("_Group_Menu/Sprite_GuestBind").gameObject;
        m_UserCenter = transform.Find("_Group_Menu/Sprite_UserCenter").gameObject;
        // NGUI raises onChange when OnOpen assigns a toggle value, so these handlers also run on
        // open. The handlers that compare with CFG first then do nothing.
        EventDelegate.Add(m_toggle_sound_sound.onChange, OnToggle_Sound_EnableSound);
        EventDelegate.Add(m_toggle_sound_bgm.onChange, OnToggle_Sound_EnableBGM);
        EventDelegate.Add(m_toggle_mask_pc.onChange, OnToggle_MackPc);
        EventDelegate.Add(m_toggle_mask_eff.onChange, OnToggle_MackEff);
        EventDelegate.Add(m_toggle_display_team.onChange, OnToggle_DisplayTeam);
        UIEventListener.Get(transform.Find("_Group_Menu/Sprite_ReplaceChar").gameObject).onClick = go => OnReplaceChar();
        UIEventListener.Get(transform.Find("_Group_Menu/Sprite_ReplaceID").gameObject).onClick = go => OnReplaceID();
        UIEventListener.Get(m_UserCenter).onClick = go => OnUserCenter();
        UIEventListener.Get(transform.Find("_Group_Menu/Sprite_Bulletin").gameObject).onClick = go => OnBulletin();
        UIEventListener.Get(gitActive).onClick = go => OnGift();
        UIEventListener.Get(transform.Find("GiftsPackage/Sprite_Ok").gameObject).onClick = go => GetReward();
        UIEventListener.Get(transform.Find("Button_Close").gameObject).onClick = go => OnClose();
	}

    void CloseGift(GameObject go)
    {
        giftPackage.SetActive(false);
    }
	
	protected override void OnOpen () 
	{      
        m_toggle_sound_bgm.value = CFG.isEnableBGM;
        m_toggle_sound_sound.value = CFG.isEnableSound;
        m_toggle_display_team.value = CFG.isEnableDisPlayTeam;
        m_toggle_display_group.value = CFG.isEnableDisPlayGroup;
        m_toggle_mask_pc.value = CFG.isEnableMaskPC;
        m_toggle_mask_eff.value = CFG.isEnableMaskEff;

		// The gift button and the user-center button both follow CFG.IsGiftEnable().
		gitActive.SetActive(CFG.IsGiftEnable());
        m_UserCenter.SetActive(CFG.IsGiftEnable());
        m_BindGuest.SetActive(false);
        if (!Singleton<SDKUtil>.inst.IsVisitor()) //是否游客登陆
        {
            m_BindGuest.SetActive(false);
        }
    }

    #region Display
    public void OnToggle_Sound_EnableSound()
    {
        CFG.isEnableSound = m_toggle_sound_sound.value;
    }
    public void OnToggle_MackPc()
    {
        // This acts only when the toggle differs from the stored flag and the mini map panel is
        // visible.
        if (CFG.isEnableMaskPC != m_toggle_mask_pc.value && UI.IsPanelVisible<Panel_MiniMap>())
        {
            UI.GetPanel<Panel_MiniMap>().OnMask();
        }
    }
    public void OnToggle_MackEff()
    {
        if (CFG.isEnableMaskEff != m_toggle_mask_eff.value)
        {
            // Only a real change reaches PLAYER.CheckMaskEff, so a repeat of the same value does
            // nothing.
            CFG.isEnableMaskEff = m_toggle_mask_eff.value;
            PLAYER.CheckMaskEff(CFG.isEnableMaskEff);       
        }
    }
    public void OnToggle_DisplayTeam()
    {
        if (CFG.isEnableDisPlayTeam != m_toggle_display_team.value)
        {
            CFG.isEnableDisPlayTeam = m_toggle_display_team.value;
            PLAYER.CheckDisplayTeam(CFG.isEnableDisPlayTeam);
        }
    }
    #endregion

    #region Sound
    void BindEnableBGM()
    {
        m_toggle_sound_bgm.gameObject.SetActive(CFG.isEnableSound);
    }
    public void OnToggle_Sound_EnableBGM()
    {
        // There is no compare here, so every change event stores the flag and passes it to
        // SOUND.CheckBGMOn.
        CFG.isEnableBGM = m_toggle_sound_bgm.value;
        SOUND.CheckBGMOn(CFG.isEnableBGM);
    }
    #endregion
    //切换角色
    public void OnReplaceChar()
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        UI.SetVisiblePanel<Panel_QuitToBarrack>(true);
    }
    //切换账号
    public void OnReplaceID()
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        // The answer arrives in MsgBoxCallback, and a "no" does nothing.
        UI.MessageBox_YesNo(TEXT.MESSAGE("Logout"), MsgBoxCallback, "UI");
    }
    //点击用户中心
    public void OnUserCenter()
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        Singleton<SDKUtil>.inst.UserCenter(PLAYER.CurrentActorInfo.name);
    }
    //游客绑定账户
    public void OnGuestBind()
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        Singleton<SDKUtil>.inst.BindGuestUser();
    }
    void MsgBoxCallback(bool isYes)
    {
        if (isYes)
        {
            // When the SDK reports no logout of its own, the game returns to the login itself.
            if (!Singleton<SDKUtil>.inst.Logout())
                NET.GAME_REQ.RequestConnectToLogin();
        }
    }
    //点击公告
    public void OnBulletin()
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        // The announcement panel is filled from NoticeManager.Inst.AnnounceList before it is made
        // visible.
        UI.GetPanel<Panel_Announcement>().Init(NoticeManager.Inst.AnnounceList);
        UI.SetVisiblePanel<Panel_Announcement>(true);
    }
    //点击礼品
    public void OnGift()
    {
        giftPackage.SetActive(true);
    }
    //提交礼品码
    public void GetReward()
    {
        UIInput t_input = giftPackage.GetComponentInChildren<UIInput>();
        // An empty code shows a floating message and leaves the popup open. Otherwise the code is
        // sent, UI.Wait(true) is called and the popup closes.
        if (string.IsNullOrEmpty(t_input.value))
        {
            UI.FloatingBox(TEXT.MESSAGE("InputIsNone"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
        }
        else
        {
            UI.Wait(true);
            NET.GAME_REQ.Request_ActivationCode(t_input.value);
            giftPackage.SetActive(false);
        }

    }

    public void OnClose()
    {
        SetVisible(false);
    }
}
