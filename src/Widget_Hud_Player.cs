/*
 * HUD for the local player, showing name, level, battle power, VIP level, HP text and two HP bars.
 * Its job icon opens the player action toggle, and its VIP label opens the VIP panel. OnInit finds
 * children by name, wires both click handlers and fills the values, then hides the event marker in
 * dungeon or PvP modes. OnInvalidate sets new HP targets and refreshes the text, and OnUpdate,
 * called each frame, eases both bars toward them. The static GuideDoneList is shared by every
 * instance and fires on a qualifying icon click.
 */
using UnityEngine;
using System.Collections;
using Share;

public class Widget_Hud_Player : MonoBehaviour
{
    private UILabel label_hp;
    private UILabel lable_lv;
    private UILabel lable_power;
    private UILabel lable_name;
    private UILabel label_VIP;

    private UISprite sprite_hpGauge;
    private UISprite sprite_hpEffectGauge;
    private UISprite sprite_event;
    private UISprite sprite_Captain;
    private UITexture Texture_job;

    private float m_curr_gauge_fillAmount;
    private float m_curr_effectGauge_fillAmount;
    private float m_next_gauge_fillAmount;
    private float m_next_effectGauge_fillAmount;


    /// <summary>
    /// Static, so one callback holder serves all player HUDs; whatever sets Done hears about the
    /// next qualifying click from any of them.
    /// </summary>
    public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();

    private void Awake()
    {
    }

    public void OnInit(string Job, string Name, int Lv, int Hp, int MaxHp, int power)
    {
        #region 컴포넌트 할당
        // Runs on every OnInit call. The click handlers below are assigned to onClick, not added,
        // so repeated calls replace them instead of stacking.
        foreach (UILabel uiLabel in gameObject.GetComponentsInChildren<UILabel>())
        {
            if (uiLabel.name == "Label_name")
            {
                lable_name = uiLabel;
            }
            if (uiLabel.name == "Label_hp")
            {
                label_hp = uiLabel;
            }
            if (uiLabel.name == "Label_level")
            {
                lable_lv = uiLabel;
            }
            if (uiLabel.name == "Label_power")
            {
                lable_power = uiLabel;
            }
            if (uiLabel.name == "Label_VIP")
            {
                label_VIP = uiLabel;
            }
        }
        foreach (UISprite uiSprite in gameObject.GetComponentsInChildren<UISprite>())
        {
            if (uiSprite.name == "Sprite_hpGauge")
            {
                sprite_hpGauge = uiSprite;
            }
            if (uiSprite.name == "Sprite_hpEffectGauge")
            {
                sprite_hpEffectGauge = uiSprite;
            }
            if (uiSprite.name == "Sprite_event")
            {
                sprite_event = uiSprite;
            }
            if (uiSprite.name == "Sprite_Captain")
            {
                sprite_Captain = uiSprite;
                // The captain mark starts hidden, and only ShowCaptain turns it on.
                sprite_Captain.enabled = false;
            }
        }

        Texture_job = transform.FindChild("Texture_job").GetComponent<UITexture>();
        UIEventListener.Get(Texture_job.gameObject).onClick = SetActionItem;
        UIEventListener.Get(label_VIP.gameObject).onClick = OpenVip;
        #endregion

        OnInitValues(Job, Name, Lv, Hp, MaxHp, power);

        // This reads as (event sprite present and dungeon mode set) or a non-default PvP type, so
        // the PvP check alone is enough to hide the marker.
        if (sprite_event.gameObject != null && PLAYER.DungeonResMode != PLAYER.DungeonMode.None || Singleton<MapManager>.inst.PVPType != default(Util.PVPType))
        {
            sprite_event.enabled = false;
        }

    }

    private void OpenVip(GameObject go)
    {
        var vip = UI.GetPanel<Panel_VIP>();
        vip.SetVisible(true, false);
        vip.OnPowerClick(null);
    }

    public void ShowCaptain(bool isVisible)
    {
        sprite_Captain.enabled = isVisible;
    }

    private void SetActionItem(GameObject go)
    {

        // The click acts only when Verify passes for the current actor with 73 and the arena panel
        // is closed. The guide callback runs before the sound and the toggle.
        if (Util.Verification.Verify(73, PLAYER.CurrentActor) && !UI.GetPanel<Panel_Arena>().IsVisible() )
        {
            if(GuideDoneList.Done != null)
            {
                GuideDoneList.Done();
            }

            SOUND.PlaySound(SOUND_PATH.BtnClick2);
            UI.GetPanel<Panel_PlayerInfoSimple>().ActionToggleClick();
        }
    }

    public void SetClickEnable(bool enable)
    {
        if(enable)
        {
            UIEventListener.Get(Texture_job.gameObject).onClick = SetActionItem;
        }
        else
        {
            // A null onClick makes the job icon ignore clicks; passing true restores
            // SetActionItem.
            UIEventListener.Get(Texture_job.gameObject).onClick = null;
        }
    }

    public void SetEvent(bool flag)
    {
        // Uses the same checks as a click, plus dungeon mode and PvP map, so the marker stays
        // hidden there even when flag is true.
        if (flag && Util.Verification.Verify(73, PLAYER.CurrentActor) && !UI.GetPanel<Panel_Arena>().IsVisible() && !PLAYER.IsInDungeonMode() &&
            !Singleton<MapManager>.inst.InPVPMap() )
        {
            sprite_event.enabled = true;
        }
        else
        {
            sprite_event.enabled = false;
        }
    }

    public void OnUpdateName(string name)
    {
        lable_name.text = name;
    }

    /// <summary>
    /// OnInit passes its Job argument as hudIcon, so that string names the icon under
    /// UI/Texture/Hud_Icon/pc.
    /// </summary>
    public void OnInitValues(string hudIcon, string Name, int Lv, int Hp, int MaxHp, int power)
    {
        lable_name.text = (Name);
        lable_lv.text = "Lv" + Lv.ToString();
        label_hp.text = Hp.ToString() + "/" + MaxHp.ToString();
        lable_power.text = TEXT.LABEL("BattlePower") + ":" + power.ToString();
        // Float ratio, e.g. 450 of 600 HP gives 0.75. All four tracked values start there, so no
        // easing plays right after init.
        float hpFillAmount = (float)Hp / (float)MaxHp;
        m_curr_gauge_fillAmount = hpFillAmount;
        m_next_gauge_fillAmount = hpFillAmount;
        m_curr_effectGauge_fillAmount = hpFillAmount;
        m_next_effectGauge_fillAmount = hpFillAmount;
        sprite_hpGauge.fillAmount = hpFillAmount;
        sprite_hpEffectGauge.fillAmount = hpFillAmount;

        Texture_job.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/" + hudIcon, typeof(Material)) as Material;
    }

    public void OnUpdate()
    {
        m_curr_gauge_fillAmount = LerpFillAmount(sprite_hpGauge, m_curr_gauge_fillAmount, m_next_gauge_fillAmount);
        m_curr_effectGauge_fillAmount = LerpFillAmount(sprite_hpEffectGauge, m_curr_effectGauge_fillAmount, m_next_effectGauge_fillAmount);
    }

    public void OnInitHud(string hudIcon)
    {
        Texture_job.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/" + hudIcon, typeof(Material)) as Material;
    }

    /// <summary>
    /// 현재 수치를 받아 최대값에 따라 FillAmount를 처리한다.
    /// </summary>
    /// <param name="lerpTarget">보간할 타겟</param>
    /// <param name="fromValue">시작값</param>
    /// <param name="toValue">종료값</param>
    /// <param name="increaseLerp">증가시 애니메이션</param>
    /// <param name="decreaseLerp">감소시 애니메이션</param>
    private float LerpFillAmount(UISprite lerpTarget, float fromValue, float toValue, bool increaseLerp = true, bool decreaseLerp = true)
    {
        float endResult = toValue;
        if (((increaseLerp == true) && (fromValue < toValue)) ||
            ((decreaseLerp == true) && (fromValue > toValue)))
        {
            // At 60 fps the rate is 0.2 per frame, so 1.0 toward 0.5 becomes 0.9. At 12 fps or
            // slower t clamps to 1 and the bar jumps to the target.
            endResult = Mathf.Lerp(fromValue, toValue, 12 * Time.deltaTime);
        }

        lerpTarget.fillAmount = endResult;

        return endResult;
    }

    private System.Collections.IEnumerator SetNextEffectGaugeFillAmount(float value)
    {
        yield return new WaitForSeconds(0.1f);

        m_next_effectGauge_fillAmount = value;
    }

    public void OnInvalidate(int Hp, int MaxHp, int Lv, int VIPLevel)
    {
        lable_lv.text = "Lv" + Lv.ToString();

        m_next_gauge_fillAmount = (float)Hp / (float)MaxHp;
        // Unity cannot start a coroutine on an inactive object. While the HUD is hidden, the
        // effect bar's target is therefore not updated and keeps its old value until a later call
        // made while active.
        if (gameObject.activeSelf == true)
        {
            StartCoroutine(SetNextEffectGaugeFillAmount(m_next_gauge_fillAmount));
        }
        label_hp.text = Hp.ToString() + "/" + MaxHp.ToString();
        label_VIP.text = "V" + VIPLevel;
        // The power shown here comes from PLAYER.Power, not from an argument, unlike in
        // OnInitValues.
        lable_power.text = TEXT.LABEL("BattlePower") + ":" + PLAYER.Power;
    }
}
