// The skill detail panel. It finds the widgets,
// keeps the skill (and a combo skill's two basic skills) and calls the Update* hooks that
// Panel_BasicSkillDetail and Panel_ComboSkillDetail fill in.
using System.Collections.Generic;
using Share;
using UnityEngine;

public class Panel_BaseSkillDetail : IPanel
{
    /// <summary>
    /// HIDE hides the change button; CHANGE and REMOVE choose its label and action in
    /// Panel_BasicSkillDetail.
    /// </summary>
    public enum STATE
    {
        HIDE,
        CHANGE,
        REMOVE,
    }

    protected Transform mDetailInfoTransform;
    protected Dictionary<string, UILabel> mLabels;
    protected Dictionary<string, UISprite> mSprites;
    protected SkillInfo mSkillInfo;
    /// <summary>
    /// Set only for combo skills; for a basic skill they keep whatever an earlier Init left.
    /// </summary>
    protected SkillInfo mFirBasicInfo;
    protected SkillInfo mSecBasicInfo;
    protected STATE mState;
    protected int mWidth;
    protected int mHeight;

    protected override void OnAwake()
    {
        // PanelAwake runs first so the subclass registers itself. InitButton runs last because it
        // needs mDetailInfoTransform.
        PanelAwake();
        mDetailInfoTransform = transform.FindChild("DetailInfo");
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        UISprite bg = mDetailInfoTransform.GetComponent<UISprite>();
        // The DetailInfo background size is kept for InitPos.
        mWidth = bg.width;
        mHeight = bg.height;
        InitButton();
    }

    public void Init(SkillInfo info, STATE state)
    {
        mSkillInfo = info;
        mState = state;
        if (SkillInfo.IsComboSkill(info.skillID))
        {
            int id1, id2;
            SkillInfo.GetBasicIDsFromComboSkillID(info.skillID, out id1, out id2);
            // A basic skill the player does not have is shown from a new SkillInfo built from its
            // id.
            mFirBasicInfo = PLAYER.GetSkillInfoByID(id1) ?? new SkillInfo(id1);
            mSecBasicInfo = PLAYER.GetSkillInfoByID(id2) ?? new SkillInfo(id2);
        }
        Invalidate();
    }

    // The panel sits beside the icon (or panel) it was opened from.
    public void InitPos(Vector3 pos, int width, int height)
    {
        // Shifts right by half of both widths so the edges meet. For example, a source width of
        // 100 and a panel width of 300 give 200 to the right of pos.
        mDetailInfoTransform.localPosition = pos + new Vector3((width + mWidth) * 0.5f, 0f, 0f);
    }

    protected override void OnInvalidate()
    {
        // Nothing is drawn until Init has supplied a skill.
        if (mSkillInfo == null)
            return;
        UpdateSkillIcon();
        UpdateSkillLevel();
        UpdateSkillName();
        UpdateComboName();
        UpdateCD();
        UpdateDescription();
        UpdateEffect();
        UpdateRequirement();
        UpdateChangeBtn();
    }

    protected virtual void PanelAwake() { }
    protected virtual void InitButton() { }
    protected virtual void UpdateSkillIcon() { }
    protected virtual void UpdateSkillLevel() { }
    protected virtual void UpdateSkillName() { }
    protected virtual void UpdateComboName() { }
    protected virtual void UpdateCD() { }
    protected virtual void UpdateDescription() { }
    protected virtual void UpdateEffect() { }
    protected virtual void UpdateRequirement() { }
    protected virtual void UpdateChangeBtn() { }
}
