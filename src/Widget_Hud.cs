/*
 * Drives a unit HUD with name, level, "hp / max" text and two stacked HP bars: a main bar and a
 * delayed effect bar. OnInit finds the widgets by child name and sets the starting values.
 * OnInvalidate sets new targets, and OnUpdate, which the owner calls each frame, eases the bars
 * toward them. The main bar eases only upward and drops at once. The effect bar takes a lowered
 * value 0.5 s later and eases down, which leaves a trailing band. IsTarget mirrors the layout
 * horizontally.
 */
using UnityEngine;
public class Widget_Hud : MonoBehaviour
{
    private UILabel label_hp;
    private UILabel lable_lv;
    private UILabel lable_name;

    private UISprite sprite_hpGauge;
    private UISprite sprite_hpEffectGauge;
    private UISprite sprite_job;
    private UISprite sprite_bg;

    private float m_curr_gauge_fillAmount;
    private float m_curr_effectGauge_fillAmount;
    private float m_next_gauge_fillAmount;
    private float m_next_effectGauge_fillAmount;

    public void OnInit(string Job, string Name, int Lv, int Hp, int MaxHp, bool IsTarget = false)
    {
        #region 컴포넌트 할당
        // Scans every child on each call. With duplicate names the last match wins, and a name
        // that is not found leaves its field null, so OnInitValues throws.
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
            if (uiSprite.name == "Sprite_job")
            {
                sprite_job = uiSprite;
            }
            if (uiSprite.name == "Sprite_bg")
            {
                sprite_bg = uiSprite;
            }
        }
        #endregion

        OnInitValues(Job, Name, Lv, Hp, MaxHp,IsTarget);
    }

    public void OnInitValues(string Job, string Name, int Lv, int Hp, int MaxHp, bool IsTarget)
    {
        lable_name.text = (Name);
        lable_lv.text = Lv.ToString();
        label_hp.text = Hp.ToString() + " / " + MaxHp.ToString();

        // HP is cast to float before dividing, so 30 of 120 gives 0.25 rather than 0. A MaxHp of 0
        // gives infinity or NaN instead of throwing.
        float hpFillAmount = (float)Hp / (float)MaxHp;
        m_curr_gauge_fillAmount = hpFillAmount;
        m_next_gauge_fillAmount = hpFillAmount;
        m_curr_effectGauge_fillAmount = hpFillAmount;
        m_next_effectGauge_fillAmount = hpFillAmount;
        sprite_hpGauge.fillAmount = hpFillAmount;
        sprite_hpEffectGauge.fillAmount = hpFillAmount;

        // Each call with IsTarget negates the current x positions again, so a second such call
        // puts the widgets back on their original side.
        if(IsTarget)
        {
            lable_name.pivot = UIWidget.Pivot.Right;
            lable_lv.cachedTransform.localPosition = InversePosition(lable_lv.cachedTransform.localPosition);
            label_hp.cachedTransform.localPosition = InversePosition(label_hp.cachedTransform.localPosition);
            sprite_hpGauge.cachedTransform.localPosition = InversePosition(sprite_hpGauge.cachedTransform.localPosition);
            sprite_hpEffectGauge.cachedTransform.localPosition = InversePosition(sprite_hpEffectGauge.cachedTransform.localPosition);
            sprite_job.cachedTransform.localPosition = InversePosition(sprite_job.cachedTransform.localPosition);
            sprite_bg.spriteName = "char_target_mon_bg";
            Flip(sprite_hpGauge.cachedTransform);
            Flip(sprite_hpEffectGauge.cachedTransform);
        }
    }

    private void Flip( Transform tr)
    {
        // Scale -1 on x plus a 180 degree turn about x negates both x and y of the bar's local
        // points, so it fills from the opposite end. Any earlier scale or rotation is overwritten.
        tr.localScale = new Vector3(-1, 1, 1);
        tr.localEulerAngles = new Vector3(180, 0, 0);
    }

    private Vector3 InversePosition(Vector3 position)
    {
        position.x = -position.x;
        return position;
    }

    public void OnUpdate()
    {
        {
            // Increase is animated and decrease is not. On damage the main bar drops at once, and
            // only the effect bar eases down.
            m_curr_gauge_fillAmount = LerpFillAmount(sprite_hpGauge, m_curr_gauge_fillAmount, m_next_gauge_fillAmount, true, false);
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
    private float LerpFillAmount(UISprite lerpTarget, float fromValue, float toValue, bool increaseLerp=true, bool decreaseLerp=true)
    {
        float endResult = toValue;
        if (((increaseLerp == true) && (fromValue < toValue)) ||
            ((decreaseLerp == true) && (fromValue > toValue)))
        {
            // Each frame closes 10 × deltaTime of the remaining gap. At 60 fps, 1.0 toward 0.6
            // becomes 1.0 - 0.4 × 0.167 ≈ 0.933. Mathf.Lerp clamps t at 1, so at 10 fps or slower
            // the bar jumps straight to the target.
            endResult = Mathf.Lerp(fromValue, toValue, 10 * Time.deltaTime);
        }

        lerpTarget.fillAmount = endResult;

        return endResult;
    }

    private System.Collections.IEnumerator SetNextEffectGaugeFillAmount(float value)
    {
        // The delay lets the main bar show the new value before the effect bar starts to follow
        // it.
        yield return new WaitForSeconds(0.5f);

        m_next_effectGauge_fillAmount = value;
    }

    public void OnInvalidate(int Hp, int MaxHp, int Lv)
    {
        lable_lv.text = Lv.ToString();

        m_next_gauge_fillAmount = (float)Hp / (float)MaxHp;
        // Every call starts its own coroutine, so several calls within 0.5 s each apply their
        // value in order once their delay ends.
        StartCoroutine(SetNextEffectGaugeFillAmount(m_next_gauge_fillAmount));

        label_hp.text = Hp.ToString() + " / " + MaxHp.ToString();
    }
}
