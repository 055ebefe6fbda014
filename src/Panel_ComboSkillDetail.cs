/*
 * Shows the detail view of a combo skill made of two basic skills, held in the inherited
 * mSkillInfo, mFirBasicInfo and mSecBasicInfo. The Update overrides write those values into the
 * inherited mLabels and mSprites. UpdateRequirement enables each basic skill's pair of upgrade
 * buttons from the player's gold, the player's level and the skill's lock state. Click handlers
 * tell paired buttons apart by GameObject name. They then send upgrade or slot requests to the
 * server, open the skill slot panel, or open the basic-skill detail panel next to this one.
 */
using UnityEngine;
using Share;

public class Panel_ComboSkillDetail : Panel_BaseSkillDetail
{
    private UIButton mFirUpgradeBtn;
    private UIButton mSecUpgradeBtn;
    private UIButton mFirSimpleUpgradeBtn;
    private UIButton mSecSimpleUpgradeBtn;
    private UIButton mChangeBtn;

    protected override void PanelAwake()
    {
        // Registering lets other panels, such as the dark mask, find this one through UI.GetPanel.
        UI.AddPanel<Panel_ComboSkillDetail>(this);

        SetShowPosition(new Vector2(0f, 0f)); 
    }

    protected override void InitButton()
    {
        // FindChild returns null for a missing name, and GetComponent then throws. These names
        // must also match the strings the click handlers compare against.
        mFirUpgradeBtn = mDetailInfoTransform.FindChild("Button_upgrade1").GetComponent<UIButton>();
        mFirSimpleUpgradeBtn = mDetailInfoTransform.FindChild("Button_simpleUpgrade1").GetComponent<UIButton>();
        mSecUpgradeBtn = mDetailInfoTransform.FindChild("Button_upgrade2").GetComponent<UIButton>();
        mSecSimpleUpgradeBtn = mDetailInfoTransform.FindChild("Button_simpleUpgrade2").GetComponent<UIButton>();
        mChangeBtn = mDetailInfoTransform.FindChild("Button_change").GetComponent<UIButton>();
        
        // Handlers are added with +=, so each further call of InitButton makes one click run its
        // handler once more.
        UIEventListener.Get(mFirUpgradeBtn.gameObject).onClick += UpgradeBtnClick;
        UIEventListener.Get(mSecUpgradeBtn.gameObject).onClick += UpgradeBtnClick;
        UIEventListener.Get(mFirSimpleUpgradeBtn.gameObject).onClick += UpgradeSimpleBtnClick;
        UIEventListener.Get(mSecSimpleUpgradeBtn.gameObject).onClick += UpgradeSimpleBtnClick;
        UIEventListener.Get(mChangeBtn.gameObject).onClick += ChangeBtnClick;

        UIEventListener.Get(mDetailInfoTransform.FindChild("Sprite_basicicon1").gameObject).onClick += ShowBasicSkillInfo;
        UIEventListener.Get(mDetailInfoTransform.FindChild("Sprite_basicicon2").gameObject).onClick += ShowBasicSkillInfo;
    }

    protected override void UpdateSkillIcon()
    {
        mSprites["icon"].spriteName = mSkillInfo.icon;
        mSprites["basicicon1"].spriteName = mFirBasicInfo.icon;
        mSprites["basicicon2"].spriteName = mSecBasicInfo.icon;
    }

    protected override void UpdateSkillLevel()
    {
        // The combo level is the two levels' sum shifted right by one, which is an average rounded
        // down for non-negative levels: levels 5 and 8 give 13 >> 1 = 6.
        mLabels["levelBase"].text = "LV " + ((mFirBasicInfo.Level + mSecBasicInfo.Level) >> 1);
        mLabels["level1"].text = "LV " + mFirBasicInfo.Level;
        mLabels["level2"].text = "LV " + mSecBasicInfo.Level;
    }

    protected override void UpdateSkillName()
    {
        mLabels["skillName"].text = mSkillInfo.skillName;
    }

    protected override void UpdateComboName()
    {
        mLabels["comboName"].enabled = true;
        mLabels["comboName"].text = "[" + mFirBasicInfo.skillName + " + " + mSecBasicInfo.skillName + "]";
    }

    protected override void UpdateCD()
    {
        mLabels["CD"].text = TEXT.LABEL("Skill_CD") + mSkillInfo.totalCooltime + TEXT.LABEL("Second");
    }

    protected override void UpdateDescription()
    {
        mLabels["description"].text = mSkillInfo.Description;
    }

    protected override void UpdateEffect()
    {
    }

    private void UpdateSkillRequirement(UIButton btn, UIButton simpleBtn, SkillInfo info, UILabel label)
    {
        // Both upgrade buttons for this skill are enabled only when JudgeSkillUpgrade accepts the
        // current gold, actor level and skill level and the skill is not locked. Otherwise both
        // are disabled and grayed.
        if (PLAYER.JudgeSkillUpgrade(PLAYER.Currrencise[CurrenciesType.GOLD], PLAYER.CurrentActorInfo.level, info.Level) && !info.IsLocked)
        {
            btn.isEnabled = true;
            btn.GetComponent<UILabel>().color = new Color(0.83137256f, 0.75686276f, 0.41568628f, 1.0f);
            simpleBtn.isEnabled = true;
            simpleBtn.GetComponent<UILabel>().color = new Color(0.83137256f, 0.75686276f, 0.41568628f, 1.0f);
        }
        else
        {
            btn.isEnabled = false;
            btn.GetComponent<UILabel>().color = Color.gray;
            simpleBtn.isEnabled = false;
            simpleBtn.GetComponent<UILabel>().color = Color.gray;
        }

        // The requirement shown is one above the skill's level, so a level 3 skill shows 4,
        // followed by the money GetSkillUpgradeNeededMoney returns for level 3.
        label.text = TEXT.LABEL("NeedLevel") + (info.Level + 1)
                    + TEXT.LABEL("NeedMoney") + PLAYER.GetSkillUpgradeNeededMoney(info.Level);
    }

    protected override void UpdateRequirement()
    {
        UpdateSkillRequirement(mFirUpgradeBtn, mFirSimpleUpgradeBtn, mFirBasicInfo, mLabels["needed1"]);
        UpdateSkillRequirement(mSecUpgradeBtn, mSecSimpleUpgradeBtn, mSecBasicInfo, mLabels["needed2"]);
    }
    
    protected override void UpdateChangeBtn()
    {
        // Any STATE value other than these three leaves the button and its label as they were.
        switch (mState)
        {
            case STATE.HIDE:
                mChangeBtn.gameObject.SetActive(false);
                break;
            case STATE.CHANGE:
                mChangeBtn.gameObject.SetActive(true);
                mLabels["change"].text = TEXT.LABEL("ChangeSkill");
                break;
            case STATE.REMOVE:
                mChangeBtn.gameObject.SetActive(true);
                mLabels["change"].text = TEXT.LABEL("UnloadSkill");
                break;
        }
    }

    private void UpgradeLevel(SkillInfo info, bool simpleMode)
    {
        // Clicks on both the normal and the simple buttons end here and send the same request,
        // keyed by the basic skill's ID alone.
        NET.GAME_REQ.Request_SkillUpgrade(info.skillID);
    }

    private void UpgradeBtnClick(GameObject go)
    {
        if (go.name == "Button_upgrade1")
        {
            UpgradeLevel(mFirBasicInfo, false);
        }
        else if (go.name == "Button_upgrade2")
        {
            UpgradeLevel(mSecBasicInfo, false);
        }
    }

    private void UpgradeSimpleBtnClick(GameObject go)
    {
        if (go.name == "Button_simpleUpgrade1")
        {
            UpgradeLevel(mFirBasicInfo, true);
        }
        else if (go.name == "Button_simpleUpgrade2")
        {
            UpgradeLevel(mSecBasicInfo, true);
        }
    }

    private void ChangeBtnClick(GameObject go)
    {
        // REMOVE sends the empty skill ID for this skill's slot, passed as one more than Slot.
        // CHANGE refreshes the skill slot panel in its inventory mode and then shows it.
        if (mState == STATE.REMOVE)
        {
            NET.GAME_REQ.Request_EquipSkillSlot(mSkillInfo.Slot + 1, PLAYER.GetEmptySkillID());
        }
        else if (mState == STATE.CHANGE)
        {
            Panel_SkillSlot skillSlot = UI.GetPanel<Panel_SkillSlot>();
            skillSlot.mIsEventoryMode = true;
            skillSlot.Invalidate();
            skillSlot.SetVisible(true);
        }

        // In every case this panel and the basic-skill detail panel are hidden, even when mState
        // is HIDE and no request was sent.
        SetVisible(false);
        UI.SetVisiblePanel<Panel_BasicSkillDetail>(false);
    }

    private void ShowBasicSkillInfo(GameObject go)
    {
        Panel_BaseSkillDetail BasicSdPanel = UI.GetPanel<Panel_BasicSkillDetail>();
        
        if (go.name == "Sprite_basicicon1")
        {
            BasicSdPanel.Init(mFirBasicInfo, STATE.HIDE);
        }
        else if (go.name == "Sprite_basicicon2")
        {
            BasicSdPanel.Init(mSecBasicInfo, STATE.HIDE);
        }

        // The basic-skill panel is placed from this panel's local position and its inherited width
        // and height. A click on any other object skips Init, so that panel shows whatever it held
        // before.
        BasicSdPanel.InitPos(mDetailInfoTransform.localPosition, mWidth, mHeight);
        BasicSdPanel.SetVisible(true, true);
    }
}
