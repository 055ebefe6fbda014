/*
 * PvP HUD for a player actor, showing name, level, HP text, two HP bars and a job icon texture.
 * OnInit stores the actor, caches child widgets on its first call only, and fills every field from
 * the actor. OnInvalidate then takes new HP values. OnUpdate, called each frame by the owner,
 * eases both bars toward them, with the effect bar trailing 0.1 s behind.
 */
using UnityEngine;

public class Widget_Hud_PVP : MonoBehaviour
{
    private UILabel label_hp;
    private UILabel lable_name;
    private UILabel label_lv;
    private UISprite sprite_hpGauge;
    private UISprite sprite_hpEffectGauge;
    private UISprite sprite_hgEnd;

    private UITexture mJobTexture;

    private float m_curr_gauge_fillAmount;
    private float m_curr_effectGauge_fillAmount;
    private float m_next_gauge_fillAmount;
    private float m_next_effectGauge_fillAmount;

    private bool isInitialized = false;

    private Share.Actor_Info mActor;
    /// <summary>
    /// Setting HudActor only swaps the stored actor; nothing on screen changes until OnInit runs
    /// again.
    /// </summary>
    public Share.Actor_Info HudActor
    {
        get { return mActor; }
        set { mActor = value; }
    }

    public void OnInit(Share.Actor_Info target_info)
    {
        // Stored before the one-time scan, so every OnInit call rebinds the actor, not only the
        // first.
        mActor = target_info;

        #region 컴포넌트 할당

        if (!isInitialized)
        {
            isInitialized = true;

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
                    label_lv = uiLabel;
                }
            }

            foreach (UISprite uiSprite in gameObject.GetComponentsInChildren<UISprite>())
            {
                if (uiSprite.name == "Sprite_hpGauge")
                {
                    sprite_hpGauge = uiSprite;
                }
                if (uiSprite.name == "Sprite_hgEnd")
                {
                    sprite_hgEnd = uiSprite;
                }
                if (uiSprite.name == "Sprite_hpEffectGauge")
                {
                    sprite_hpEffectGauge = uiSprite;
                }
            }

            // The child named Sprite_job is read as a UITexture, and it must carry that component
            // for the icon material to be set.
            mJobTexture = transform.FindChild("Sprite_job").GetComponent<UITexture>();
        }
        #endregion

        OnInitValues();
    }

    private void OnInitValues()
    {
        int Hp = mActor.hp;
        int MaxHp = mActor.nature[NatureType.PRO_MAX_HP];

        lable_name.text = (mActor.name);
        label_hp.text = Hp.ToString() + " / " + MaxHp.ToString();

        // With MaxHp from the nature table, 250 of 1000 HP gives 0.25. Both bars and all four
        // tracked values start there, so no easing plays right after init.
        float hpFillAmount = (float)Hp / (float)MaxHp;
        m_curr_gauge_fillAmount = hpFillAmount;
        m_next_gauge_fillAmount = hpFillAmount;
        m_curr_effectGauge_fillAmount = hpFillAmount;
        m_next_effectGauge_fillAmount = hpFillAmount;
        sprite_hpGauge.fillAmount = hpFillAmount;
        sprite_hpEffectGauge.fillAmount = hpFillAmount;

        label_lv.text = "Lv" + mActor.level;
        // The icon is loaded from the pc HUD icon folder by hudIcon; the as cast gives a null
        // material when the loaded object is not a Material.
        mJobTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/" + mActor.hudIcon, typeof(Material)) as Material;
    }

    public void OnUpdate()
    {
        // Skips frames while the HUD is inactive or before OnInit, since the widget fields are
        // unset until then.
        if (gameObject.activeSelf == true && isInitialized == true)
        {
            m_curr_gauge_fillAmount = LerpFillAmount(sprite_hpGauge, m_curr_gauge_fillAmount, m_next_gauge_fillAmount);
            m_curr_effectGauge_fillAmount = LerpFillAmount(sprite_hpEffectGauge, m_curr_effectGauge_fillAmount, m_next_effectGauge_fillAmount);
        }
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
            // At 60 fps, 12 × deltaTime is 0.2, so 0.8 toward 0.3 becomes 0.7 in one frame.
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

    /// <summary>
    /// Takes no level, so the level label keeps the value from the last OnInit.
    /// </summary>
    public void OnInvalidate(int Hp, int MaxHp)
    {
        m_next_gauge_fillAmount = (float)Hp / (float)MaxHp;
        StartCoroutine(SetNextEffectGaugeFillAmount(m_next_gauge_fillAmount));
        // Only the label uses the clamped HP; the bar ratio was already taken from the raw value.
        Hp = Mathf.Clamp(Hp, 0, MaxHp);
        label_hp.text = Hp.ToString() + " / " + MaxHp.ToString();
    }
}
