/*
 * Option panel that copies the stored CFG settings onto its six checkboxes each time it opens, and
 * writes changes back through the toggle handlers. Some handlers also pass the new value to
 * PLAYER, SOUND or the minimap. BindUI runs once from OnAwake and caches the toggles and the
 * gift-code popup, so it has to run before OnOpen touches them. The gift popup starts hidden,
 * opens from OnGift, closes on a click on its background, and GetReward submits the typed code.
 * The other buttons hand off to other panels: character swap, logout after a yes/no prompt, and
 * the announcement list.
 */
using UnityEngine;
using Share;

/// <summary>
/// 옵션 메뉴.
/// </summary>
public class Panel_OptionNew : IPanel
{
    #region Private 변수.

    private UIToggle m_toggle_sound_bgm;
    private UIToggle m_toggle_sound_sound;
    private UIToggle m_toggle_display_team;
    private UIToggle m_toggle_display_group;
    private UIToggle m_toggle_mask_pc;
    private UIToggle m_toggle_mask_eff;
	private GameObject giftPackage;
	private GameObject giftBg;

	private GameObject gitActive;

    #endregion

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_OptionNew>(this);
        EnableFade(0.15f, 0.15f);
        BindUI();
    }

    /// <summary>
    /// UI Binding 작업.
    /// </summary>
    private void BindUI()
    {
        // FindChild returns null when a child of that name is missing, so renaming a group or
        // checkbox in the prefab makes these lines throw a NullReferenceException.
        Transform graphic = this.transform.FindChild("_Group_Graphic");
        this.m_toggle_display_team = graphic.FindChild("CheckBox_DisPlayTeam").GetComponent<UIToggle>();
        this.m_toggle_display_group = graphic.FindChild("CheckBox_DisPlayGroup").GetComponent<UIToggle>();
        this.m_toggle_mask_pc = graphic.FindChild("CheckBox_MaskPC").GetComponent<UIToggle>();
        this.m_toggle_mask_eff = graphic.FindChild("CheckBox_MaskEff").GetComponent<UIToggle>();

        Transform sound = this.transform.FindChild("_Group_Sound");
        this.m_toggle_sound_bgm = sound.FindChild("CheckBox_BGM").GetComponent<UIToggle>();
        this.m_toggle_sound_sound = sound.FindChild("CheckBox_Sound").GetComponent<UIToggle>();


		this.giftPackage = this.transform.Find ("GiftsPackage").gameObject;
		this.giftBg = this.transform.Find ("GiftsPackage/bg").gameObject;
		this.gitActive = this.transform.Find("_Group_Menu/Sprite_Gift").gameObject;
		
		// A click on the gift popup's backdrop dismisses it, and the popup is hidden here so the
		// panel never opens with it showing.
		UIEventListener.Get (this.giftBg).onClick = this.CloseGift;
		this.giftPackage.SetActive (false);
    }

	void CloseGift (GameObject go)
	{
		this.giftPackage.SetActive (false);
	}

    protected override void OnOpen()
    {
        // The toggles are refilled from CFG on every open, so the checkboxes match the stored
        // settings even if those changed while the panel was closed.
        m_toggle_sound_bgm.value = CFG.isEnableBGM;
        m_toggle_sound_sound.value = CFG.isEnableSound;
        m_toggle_display_team.value = CFG.isEnableDisPlayTeam;
        m_toggle_display_group.value = CFG.isEnableDisPlayGroup;
        m_toggle_mask_pc.value = CFG.isEnableMaskPC;
        m_toggle_mask_eff.value = CFG.isEnableMaskEff;

		// The gift menu entry is shown or hidden on each open according to CFG.IsGiftEnable().
		this.gitActive.SetActive (CFG.IsGiftEnable ());
    }

    public void OnToggle_Sound_EnableSound()
    {
        CFG.isEnableSound = m_toggle_sound_sound.value;
    }

    public void OnToggle_MackPc()
    {
        // The minimap is asked to reapply its mask through OnMask only when the toggle differs
        // from the stored mask setting and the minimap panel is visible.
        if (CFG.isEnableMaskPC != m_toggle_mask_pc.value)
        {
            if (UI.IsPanelVisible<Panel_MiniMap>())
            {
                UI.GetPanel<Panel_MiniMap>().OnMask();
            }
        }
    }

    public void OnToggle_MackEff()
    {
        // The inequality check turns a call with an unchanged value into a no-op, so
        // PLAYER.CheckMaskEff runs only on a real change.
        if (CFG.isEnableMaskEff != m_toggle_mask_eff.value)
        {
            CFG.isEnableMaskEff = m_toggle_mask_eff.value;
            PLAYER.CheckMaskEff(CFG.isEnableMaskEff);
        }
    }

    public void OnToggle_DisplayTeam()
    {
        if (CFG.isEnableDisPlayTeam != m_toggle_display_team.value)
        {
            // As with the effect mask, CFG is written first and PLAYER then applies the team
            // display with the stored value.
            CFG.isEnableDisPlayTeam = m_toggle_display_team.value;
            PLAYER.CheckDisplayTeam(CFG.isEnableDisPlayTeam);
        }
    }
    /// <summary> BGM 토글버튼을 Enable 시키기위한 함수. </summary>
    void BindEnableBGM()
    {
        m_toggle_sound_bgm.gameObject.SetActive(CFG.isEnableSound);
    }

    /// <summary> BGM을 Play 하는 함수. </summary>
    public void OnToggle_Sound_EnableBGM()
    {
        // The stored value is set before SOUND.CheckBGMOn is called, so music playback follows the
        // checkbox.
        CFG.isEnableBGM = m_toggle_sound_bgm.value;
        SOUND.CheckBGMOn (CFG.isEnableBGM);
    }

    /// <summary> 캐릭터 교체 버튼. </summary>
    public void OnReplaceChar()
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);

        UI.SetVisiblePanel<Panel_QuitToBarrack>(true);
    }

    /// <summary> ID 교체 버튼. </summary>
    public void OnReplaceID()
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        UI.MessageBox_YesNo(TEXT.MESSAGE("Logout"), MsgBoxCallback, "UI");
    }
    void MsgBoxCallback(bool isYes)
    {
        if (isYes)
        {
            // If the SDK Logout call returns false, the client calls
            // NET.GAME_REQ.RequestConnectToLogin itself; a true result makes no further request
            // here.
            bool isLogoutCustomer = Singleton<SDKUtil>.inst.Logout();
            if (!isLogoutCustomer)
            {
                NET.GAME_REQ.RequestConnectToLogin();
            }
        }
    }

    /// <summary> 공지사항 </summary>
    public void OnBulletin()
    {

        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        UI.GetPanel<Panel_Announcement>().Init(NoticeManager.Inst.AnnounceList);
        UI.SetVisiblePanel<Panel_Announcement>(true);
    }



	// 기프트, 인풋필드 버전
	public void OnGift() {
		this.giftPackage.SetActive (true);
	}
	// 기프트 버튼. 확인.


	public void GetReward(){
		
		
		UIInput inputField = this.giftPackage.GetComponentInChildren<UIInput> ();
		// An empty or null code shows a floating warning and keeps the popup open so the user can
		// type again.
		if (string.IsNullOrEmpty (inputField.value)) {
			UI.FloatingBox( TEXT.MESSAGE("InputIsNone"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
		} else {
			// 입력 했을 경우
			UI.Wait(true);
			NET.GAME_REQ.Request_ActivationCode(inputField.value);
			giftPackage.SetActive(false);
		}
		

	}

    public void OnUserCenterClick()
    {
    }

    public void OnClose()
    {
        SetVisible(false);
    }

}
