// A basic skill's detail, with its level-up and
// breakthrough buttons and the button that changes or removes it from its slot.
using UnityEngine;

public class Panel_BasicSkillDetail : Panel_BaseSkillDetail
{
    private UIButton mUpgradeBtn;
    private UIButton mBreakBtn;
    private UIButton mChangeBtn;

    protected override void PanelAwake()
    {
        UI.AddPanel<Panel_BasicSkillDetail>(this);
    }

    protected override void InitButton()
    {
        mUpgradeBtn = mDetailInfoTransform.FindChild("Button_upgrade").GetComponent<UIButton>();
        mBreakBtn = mDetailInfoTransform.FindChild("Button_break").GetComponent<UIButton>();
        mChangeBtn = mDetailInfoTransform.FindChild("Button_change").GetComponent<UIButton>();
        // Handlers are added with +=, and OnAwake registers each one once.
        UIEventListener.Get(mUpgradeBtn.gameObject).onClick += OnUpgradeClick;
        UIEventListener.Get(mBreakBtn.gameObject).onClick += OnBreakClick;
        UIEventListener.Get(mChangeBtn.gameObject).onClick += OnChangeClick;
    }

    protected override void UpdateSkillIcon() { mSprites["icon"].spriteName = mSkillInfo.icon; }

    protected override void UpdateSkillLevel() { mLabels["levelBase"].text = "LV " + mSkillInfo.Level; }

    protected override void UpdateSkillName() { mLabels["skillName"].text = mSkillInfo.skillName; }

    /// <summary>
    /// Basic skills have no combo name, so the label is hidden.
    /// </summary>
    protected override void UpdateComboName() { mLabels["comboName"].enabled = false; }

    protected override void UpdateCD() { mLabels["CD"].text = TEXT.LABEL("Skill_CD") + mSkillInfo.totalCooltime + TEXT.LABEL("Second"); }

    protected override void UpdateDescription() { mLabels["description"].text = Share.SkillDescriptionParser.GetDescription(mSkillInfo); }

    protected override void UpdateEffect() { mLabels["effect"].text = mSkillInfo.Note; }

    protected override void UpdateRequirement()
    {
        // Upgrade needs an unlocked skill and a pass from JudgeSkillUpgrade, given the current
        // gold, the player level and the skill level.
        mUpgradeBtn.isEnabled = !mSkillInfo.IsLocked && PLAYER.JudgeSkillUpgrade(PLAYER.Currrencise[CurrenciesType.GOLD], PLAYER.CurrentActorInfo.level, mSkillInfo.Level);
        // Breakthrough is offered only once the skill is unlocked and has reached its MaxLevel.
        mBreakBtn.isEnabled = !mSkillInfo.IsLocked && mSkillInfo.Level >= mSkillInfo.MaxLevel;
        // Shows the next level and the gold for the current level. For example, level 4 shows 5
        // and GetSkillUpgradeNeededMoney(4).
        mLabels["needed"].text = TEXT.LABEL("NeedLevel") + (mSkillInfo.Level + 1) + TEXT.LABEL("NeedMoney") + PLAYER.GetSkillUpgradeNeededMoney(mSkillInfo.Level);
    }

    protected override void UpdateChangeBtn()
    {
        mChangeBtn.gameObject.SetActive(mState != STATE.HIDE);
        if (mState != STATE.HIDE)
            mLabels["change"].text = TEXT.LABEL(mState == STATE.REMOVE ? "UnloadSkill" : "ChangeSkill");
    }

    private void OnUpgradeClick(GameObject go)
    {
        // Invalidate is passed as the callback so the panel redraws after the level-up.
        PLAYER.RequestSkillLevelUp(mSkillInfo.skillID, Invalidate);
    }

    private void OnBreakClick(GameObject go)
    {
        NET.GAME_REQ.Request_SkillBreakThrough(mSkillInfo.skillID);
    }

    private void OnChangeClick(GameObject go)
    {
        if (mState == STATE.REMOVE)
        {
            // Sends Slot + 1 as the slot number, with the empty skill id in place of this skill.
            NET.GAME_REQ.Request_EquipSkillSlot(mSkillInfo.Slot + 1, PLAYER.GetEmptySkillID());
        }
        else if (mState == STATE.CHANGE)
        {
            Panel_SkillSlot skillSlot = UI.GetPanel<Panel_SkillSlot>();
            skillSlot.mIsEventoryMode = true;
            skillSlot.Invalidate();
            skillSlot.SetVisible(true); // the slots, where a skill is dragged or tapped in
        }
        // The panel closes after any change click.
        SetVisible(false);
    }
}
