/*
 * Boss HUD bound to a Share.Actor_Info. OnInit caches the child widgets once, stores the actor,
 * and fills name, level, HP text, both bars and an icon from it. OnInvalidate sets new bar
 * targets. OnUpdate, called by the owner each frame while active and initialized, eases both bars
 * toward those targets, with the effect bar trailing by 0.1 s. The icon comes from a material
 * texture when one loads, and from an atlas sprite otherwise.
 */
using UnityEngine;
using System.Collections;
public class Widget_Hud_Boss : MonoBehaviour
{
    private UILabel label_hp;
    private UILabel lable_lv;
    private UILabel lable_name;
    private UISprite sprite_hpGauge;
    private UISprite sprite_hpEffectGauge;
    private UISprite sprite_monicon;
    private UITexture Texture_monicon;
    private GameObject popList;

    private float m_curr_gauge_fillAmount;
    private float m_curr_effectGauge_fillAmount;
    private float m_next_gauge_fillAmount;
    private float m_next_effectGauge_fillAmount;

    /// <summary>
    /// Guards the child scan, so later OnInit calls only rebind the actor and refresh values.
    /// OnUpdate also does nothing until this is set.
    /// </summary>
    private bool isInitialized = false;

    private Share.Actor_Info m_target_info;
    public Share.Actor_Info TargetInfo
    {
        get
        {
            return m_target_info;
        }
    }

    public void OnInit(Share.Actor_Info target_info)
    {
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
                    lable_lv = uiLabel;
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
                if (uiSprite.name == "Sprite_monicon")
                {
                    sprite_monicon = uiSprite;
                }
            }

            foreach (UITexture uiTexture in gameObject.GetComponentsInChildren<UITexture>())
            {
                if (uiTexture.name == "Texture_monicon")
                {
                    Texture_monicon = uiTexture;
                }
            }
        }
        #endregion

        // Must be set before OnInitValues, which reads every value from it. OnInvalidate also
        // reads its IsTrigger flag.
        m_target_info = target_info;
        OnInitValues();
    }

    private void OnInitValues()
    {
        int Lv = m_target_info.level;
        int Hp = m_target_info.hp;
        // Max HP comes from the actor's nature table under PRO_MAX_HP.
        int MaxHp = m_target_info.nature[NatureType.PRO_MAX_HP];

        lable_name.text = (m_target_info.name);
        // Actors flagged IsTrigger show an empty level label, both here and in OnInvalidate.
        if (m_target_info.IsTrigger)
        {
            lable_lv.text = string.Empty;
        }
        else
            lable_lv.text = "Lv" + Lv.ToString();
        label_hp.text = Hp.ToString() + "/" + MaxHp.ToString();

        float hpFillAmount = (float)Hp / (float)MaxHp;
        m_curr_gauge_fillAmount = hpFillAmount;
        m_next_gauge_fillAmount = hpFillAmount;
        m_curr_effectGauge_fillAmount = hpFillAmount;
        m_next_effectGauge_fillAmount = hpFillAmount;
        sprite_hpGauge.fillAmount = hpFillAmount;
        sprite_hpEffectGauge.fillAmount = hpFillAmount;

        // The main bar's sprite is reset on every init, replacing any sprite set on it elsewhere.
        string resgage = "hud_target_gage";
        sprite_hpGauge.spriteName = resgage;
        Texture_monicon.enabled = true;
        Texture_monicon.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/mon/" + m_target_info.hudIcon, typeof(Material)) as Material;

        // A null material, whether the resource is missing or not a Material, falls back to the
        // atlas sprite named by atlasName and hudIcon. The texture stays enabled either way.
        if (Texture_monicon.material == null)
        {
            sprite_monicon.gameObject.SetActive(true);
            UI.UpdateItemIconSprite(sprite_monicon, m_target_info.atlasName, m_target_info.hudIcon);
        }
        else
        {
            sprite_monicon.gameObject.SetActive(false);
        }
      
    }

    public void OnUpdate()
    {
        if (gameObject.gameObject.activeSelf == true && isInitialized == true)
        {
            // Both bars ease in both directions here, so the main bar also slides down on damage
            // instead of dropping.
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
            // A rate of 12 × deltaTime is 0.2 at 60 fps, so 0.5 toward 0.0 becomes 0.4 in one
            // frame. Lerp clamps t at 1, so below about 12 fps the bar reaches the target in a
            // single frame.
            endResult = Mathf.Lerp(fromValue, toValue, 12 * Time.deltaTime);
        }

        lerpTarget.fillAmount = endResult;

        return endResult;
    }

    private System.Collections.IEnumerator SetNextEffectGaugeFillAmount(float value)
    {
        // The effect bar's target changes 0.1 s after the main bar's, so it trails just behind.
        yield return new WaitForSeconds(0.1f);

        m_next_effectGauge_fillAmount = value;
    }

    public void OnInvalidate(int Hp, int MaxHp, int Lv)
    {
        if(m_target_info.IsTrigger)
        {
            lable_lv.text = string.Empty;
        }
        else
        lable_lv.text = "Lv" + Lv.ToString();

        m_next_gauge_fillAmount = (float)Hp / (float)MaxHp;
        StartCoroutine(SetNextEffectGaugeFillAmount(m_next_gauge_fillAmount));
        // Clamping happens after the ratio is taken, so it changes only the text: 120 of 100 shows
        // 100/100.
        Hp = Mathf.Clamp(Hp, 0, MaxHp);
        label_hp.text = Hp.ToString() + "/" + MaxHp.ToString();

    }
}
