/*
 * A skill slot button that works both as an action-bar cast button and as an inventory slot. Init
 * gathers the child sprites and labels under "Skill_Small". OnInvalidate first resets to the empty
 * look, then draws either an add-skill hint or the skill icon. In normal mode a click checks town,
 * cooldown and actor flags, then casts after a delay, and a press held past mMaxDuringTime over
 * the slot opens Panel_SkillOP. In inventory mode a click opens a detail panel and dragging is
 * allowed. The owner must call Process every frame to run the cooldown countdown and mirror it
 * into the skill data. The statics are shared by all slots.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Share;
using Util;

public class ListItem_SkillIcon : MonoBehaviour
{
    private enum STATE
    {
        NONE = 0,
        SKILL
    };


    /// <summary>
    /// Seconds, measured with Time.fixedTime, that a press must last before LongPressEvent fires.
    /// </summary>
    private const float                 mMaxDuringTime = 0.5f;
    private STATE                       mState;
    private Transform                   mRoot;
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private UI_DragDropSkill            mDrag;
    private UIButtonScale               mScale;
    /// <summary>
    /// True in inventory mode: clicks open a detail panel and dragging is enabled, and long presses
    /// do not start.
    /// </summary>
    private bool                        mIsEventoryMode;

    private Share.SkillInfo             mSkillInfo;
    private bool                        mIsOnDrag;
    private bool                        mIsCooltime;
    private bool                        mIsLongPress;
    /// <summary>
    /// Holds the skillID, not a slot index, of the first unlocked, unequipped basic skill, or -1.
    /// It is filled for empty slots and sent with the equip request.
    /// </summary>
    private int                         mCanUsedIndex = -1;
    private float                       mPressStart;
    /// <summary>
    /// Zero-based; OnClickEvent sends it plus one.
    /// </summary>
    private int                         mEquippedSlotID = -1;
    /// <summary>
    /// Seconds left in the current cooldown. Once it is at or below zero, the next cooldown
    /// restarts from the full total.
    /// </summary>
    private float                       mCoolLeft;

    private BoxCollider                 mCollider;

	public string SkillAtlasName = "SkillIcon_HuoFaS";

	public string EmptySkillIconName = "Skill_Icon_1100";

	public string EmptyBGName = "skillslot_btn";

	public string SkillAddIcon = "skillslot_img_add";

    public static ListItem_SkillIcon selectedSkill = null;

    /// <summary>
    /// A single callback shared by every slot. While Done is set, normal-mode clicks are ignored;
    /// long presses and equip requests invoke it.
    /// </summary>
    public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();

    #region Properties
    public bool IsSkill
    {
        get { return mState == STATE.SKILL; }
    }
    public Share.SkillInfo SkillInfo
    {
        get { return mSkillInfo; }
    }
    public bool IsOnCD
    {
        get { return mIsCooltime; }
        set { mIsCooltime = value; }
    }
    public int EquippedSlotID
    {
        get { return mEquippedSlotID; }
        set { mEquippedSlotID = value; }
    }
    #endregion



    #region API function
    public void Init()
    {
        mState                          = STATE.NONE;
        mScale                          = GetComponent<UIButtonScale>();
        mRoot                           = transform.FindChild("Skill_Small");
        mDrag                           = GetComponent<UI_DragDropSkill>();

        if(null != mRoot)
        {
            mLabels                     = UI.GetUIElement<UILabel>(mRoot);
            mSprites                    = UI.GetUIElement<UISprite>(mRoot);
        }

        SetEmptySkill();
        mCollider                       = GetComponent<BoxCollider>();
    }

    /// <summary>
    /// Once mMaxDuringTime has passed, this fires once if the pointer is still over this object and
    /// otherwise cancels. For example, a press at fixedTime 10.0 is handled at 10.52. OnClick
    /// clears the flag, so a short tap never gets here.
    /// </summary>
    private void     FixedUpdate()
    {
        //Long-press event
        if (true == mIsLongPress && Time.fixedTime - mPressStart > mMaxDuringTime)
        {
            if(null != UICamera.hoveredObject && UICamera.hoveredObject.GetInstanceID() == gameObject.GetInstanceID())
            {
                LongPressEvent();
            }
            else
            {
                mIsLongPress = false;
            }
        }
    }

    private void LongPressEvent()
    {
        mIsLongPress                = false;

        // The skill inventory mode is set to Normal before the operation panel opens in hide mode.
        PLAYER.SkillInventoryMode   = PLAYER.InventoryMode.Normal;
        Panel_SkillOP panel         = UI.GetPanel<Panel_SkillOP>();
        panel.HideMode              = true;
        panel.SetVisible(true, false);
        if (GuideDoneList.Done != null)
        {
            GuideDoneList.Done();
        }
    }

    /// <summary>
    /// Timing starts only on press-down on a filled slot outside inventory mode, and only if
    /// Util.Verification.Verify(2, ...) passes. Releasing does not clear the flag; OnClick or
    /// FixedUpdate does.
    /// </summary>
    private void    OnPress(bool isPress)
    {
        if (true == isPress && mIsEventoryMode == false && mState != STATE.NONE)
        {
            if (!Util.Verification.Verify(2, PLAYER.CurrentActor, null))
                return;

            mIsLongPress = true;
            mPressStart = Time.fixedTime;
        }
    }

    private void UpdateState(Share.SkillInfo info)
    {
        if (null == info)
        {
            mState                  = STATE.NONE;
        }
        else
        {
            mState                  = STATE.SKILL;
        }
    }
    
    //检查是否存在可供学习使用的技能
    private int CheckCanUsedEvent()
    {
        int bResult = -1;

        for (int idx = 0; idx < PLAYER.GetBasicSkillsCnt(); ++idx)
        {
            Share.SkillInfo skillInfo = PLAYER.GetBasicSkillInfoBySlot(idx);

            if (false == skillInfo.IsEquipped && false == skillInfo.IsLocked)
            {
                bResult = skillInfo.skillID;
                break;
            }
        }

        return bResult;
    }

    private bool CheckSkillUpdateEvent()
    {
        bool bResult = false;

        return bResult;
    }

    /// <summary>
    /// If some skill could be equipped, shows the add sprite and enables the scale component, which
    /// OnClick treats as the signal to send an equip request. The icon sprite gets the empty name
    /// but stays hidden, because SetEmptySkill disabled it.
    /// </summary>
    private void OnInvalidateNone()
    {
        mCanUsedIndex               = CheckCanUsedEvent();
        
        if(mCanUsedIndex != -1)
        {
            mSprites["event"].enabled = true;
            UI.UpdateItemIconSprite(mSprites["event"], SkillAtlasName, SkillAddIcon);
            mScale.enabled = true;
        }

        UI.UpdateItemIconSprite(mSprites["icon"], SkillAtlasName, EmptySkillIconName);
    }

    /// <summary>
    /// The icon comes from the skill's own atlas. Dragging turns on only in inventory mode.
    /// </summary>
    private void OnInvalidateSkill()
    {
        if (true == CheckSkillUpdateEvent())
        {
            mSprites["event"].enabled           = true;
        }

        mSprites["icon"].enabled                = true;
        UI.UpdateItemIconSprite(mSprites["icon"], mSkillInfo.AtlasName, mSkillInfo.icon);
        mScale.enabled                          = true;

        if (true == mIsEventoryMode)
        {
            mDrag.enabled = true;
        }
    }

    /// <summary>
    /// All three values are stored before SetEmptySkill, so every refresh starts from the empty
    /// look and the state branch then adds back only what it needs.
    /// </summary>
    public void OnInvalidate(Share.SkillInfo skillInfo, int equippedSlotID, bool isEventoryMode)
    {
        UpdateState(skillInfo);

        mSkillInfo                              = skillInfo;
        mEquippedSlotID                         = equippedSlotID;
        mIsEventoryMode                         = isEventoryMode;

        SetEmptySkill();

        switch (mState)
        {
            case STATE.NONE:                    OnInvalidateNone();         break;
            case STATE.SKILL:                   OnInvalidateSkill();        break;
        }
    }
    #endregion



    #region Function: For All states.
    /// <summary>
    /// Also sets the empty background's child "Sprite" to the empty icon. Scale and drag are
    /// switched off here and re-enabled only by the state-specific branches.
    /// </summary>
    private void SetEmptySkill()
    {
        mScale.enabled                          = false;
        mDrag.enabled = false;
        mSprites["empty"].enabled               = true;
		
		UI.UpdateItemIconSprite(mSprites["empty"], SkillAtlasName, EmptyBGName);
		
		UISprite Icon = mSprites["empty"].transform.Find("Sprite").GetComponent<UISprite>();
        
        UI.UpdateItemIconSprite(Icon, SkillAtlasName, EmptySkillIconName);

        ZALVEROUtil.ForEach(mLabels, label => { label.Value.enabled = false; });
        ZALVEROUtil.ForEach(mSprites, sprite => { if (sprite.Key != "empty") sprite.Value.enabled = false; });
    }
    #endregion

    #region Function: For 拖动
    /// <summary>
    /// While dragged the slot looks empty. On release it plays a click sound and redraws from its
    /// stored values.
    /// </summary>
    public void OnDragDropStart()
    {
        mIsOnDrag                               = true;
        SetEmptySkill();
    }

    public void OnDragDropRelease()
    {
        mIsOnDrag                               = false;
        SOUND.PlaySound(SOUND_PATH.BtnClick1);
        OnInvalidate(mSkillInfo, mEquippedSlotID, mIsEventoryMode);
    }
    #endregion

    #region Function: For 点击Skill
    private void OnClickEvent()
    {
        // Asks the server to equip skill mCanUsedIndex into slot mEquippedSlotID + 1; for example,
        // slot 0 sends 1.
        NET.GAME_REQ.Request_EquipSkillSlot(mEquippedSlotID + 1, mCanUsedIndex);
        SOUND.PlaySound("Sound/system/item_equip");

        if (GuideDoneList.Done != null)
            GuideDoneList.Done();
    }

    private Vector3 GetIconUIPosition()
    {
        // Position relative to the grandparent, found by adding the item's and its parent's local
        // positions.
        return transform.localPosition + transform.parent.localPosition;
    }

    /// <summary>
    /// inventory true opens the panel in the REMOVE state; otherwise it opens in CHANGE.
    /// </summary>
    private void ShowSkillsDetail(bool combo, bool inventory, Share.SkillInfo info)
    {
        Panel_BaseSkillDetail panel = null;
        if (combo) panel = UI.GetPanel<Panel_ComboSkillDetail>();
        else panel = UI.GetPanel<Panel_BasicSkillDetail>();
        if (inventory) panel.Init(info, Panel_BaseSkillDetail.STATE.REMOVE);
        else panel.Init(info, Panel_BaseSkillDetail.STATE.CHANGE);
        panel.InitPos(GetIconUIPosition(), mSprites["icon"].width, mSprites["icon"].height);
        panel.SetVisible(true, true);
    }

    private void OnClickEventoryModeSkill()
    {
        if (Share.SkillInfo.IsComboSkill(mSkillInfo.skillID))
            ShowSkillsDetail(true, true, mSkillInfo);
        else
            ShowSkillsDetail(false, true, mSkillInfo);
    }

    /// <summary>
    /// Runs after the delay, so the town, cooldown and actor checks are repeated in case they
    /// changed while waiting. It also gives up if an animation is still running, then records the
    /// selected skill and sends the cast.
    /// </summary>
    private void OnClickNormalSkill()
    {
        // 新手村不能放技能
        if (Singleton<MapManager>.inst.IsTown())
            return;

        if (true == IsOnCD)
        {
            UI.MessageLine(TEXT.MESSAGE("SkillIsCD"), false);
            return;
        }

        if (PLAYER.CurrentActor.DeltaAnimTime > 0)
            return;

        if (PLAYER.CurrentActor.isNotSkill)
            return;

        PLAYER.selectSkill = SkillInfo.skillID;

        int isNeedTarget;
        isNeedTarget = SkillInfo.isNeedTarget;

        string startAction;
        startAction = SkillInfo.Start;

        string skillType;
        skillType = SkillInfo.SkillType;

        PLAYER.SendSkill(SkillInfo.skillID);
    }

    /// <summary>
    /// Any click cancels a pending long press. An empty slot sends an equip request only if
    /// OnInvalidateNone enabled the scale. In normal mode the click is dropped while a guide
    /// callback is set, in town, on cooldown or when the actor cannot use skills. Otherwise the
    /// joystick is disabled and the cast is delayed until the current animation reaches its break
    /// point. For example, BreakAnimTime 0.6 × GetAttackTime 1.0 − DeltaAnimTime 0.2 gives a 0.4 s
    /// delay.
    /// </summary>
    private void OnClick()
    {
        mIsLongPress                = false;

        if (STATE.NONE == mState)
        {
            if (true == mScale.enabled)
            {
                OnClickEvent();
            }
            return;
        }

        if (true == mIsEventoryMode)
            OnClickEventoryModeSkill();
        else
        {
            if (GuideDoneList.Done != null)
                return;

            if (Singleton<MapManager>.inst.IsTown())
                return;

            if (true == IsOnCD)
            {
                UI.MessageLine(TEXT.MESSAGE("SkillIsCD"), false);
                return;
            }

            if (PLAYER.CurrentActor.isNotSkill)
                return;

            PLAYER.DisableJoystick(true);
            PLAYER.CurrentActor.isSkillStand = true;
            PLAYER.SkillAndFindTouchTime = Time.time;
            float delayTime = 0;
            if (PLAYER.CurrentActor.DeltaAnimTime > 0)
                delayTime = PLAYER.CurrentActor.BreakAnimTime*PLAYER.CurrentActor.GetAttackTime() - PLAYER.CurrentActor.DeltaAnimTime;
            StartCoroutine(OnClickSkill_Delay(delayTime));
        }
    }

    /// <summary>
    /// Waits the given time, then runs the full normal-cast checks and the cast.
    /// </summary>
    IEnumerator OnClickSkill_Delay(float delaytime = 0.15f)
    {
        yield return new WaitForSeconds(delaytime);
        OnClickNormalSkill();
    }
    #endregion

    
    #region Function: For Process
    /// <summary>
    /// With no skill, it clears the lock sprite and the cooldown flag. Otherwise it runs only while
    /// either cooldown flag is set. The cool sprite's fill is the fraction left: a total of 8 s
    /// with 0.5 s deltas gives 7.5 / 8 = 0.9375 after the first frame. When the time left drops to
    /// zero or below, the sprite hides and the skill's flag clears, so later frames return early. A
    /// total of 0 gives a fill of 0 rather than a division by zero.
    /// </summary>
    public void Process(float deltaTime)
    {
        if (null == SkillInfo)
        {
            mSprites["lock"].enabled            = false;
            mIsCooltime                         = false;
            return;
        }

        // A cast sets IsOnCD (Panel_Attack.SetEquipSlotSkillIsCooltime): the cool sprite covers the slot and
        // empties over the skill's CoolTime seconds, then the skill may be cast again. A slot made again
        // (a zone change) takes up the cooldown that its skill still has.
        if (false == mIsCooltime && false == SkillInfo.IsOnCD)
            return;
        float total                             = SkillInfo.totalCooltime.ToFloat();
        if (mCoolLeft <= 0)
            mCoolLeft                           = total;
        mCoolLeft                              -= deltaTime;
        mIsCooltime                             = mCoolLeft > 0;
        mSprites["cool"].enabled                = mIsCooltime;
        mSprites["cool"].fillAmount             = total > 0 ? mCoolLeft / total : 0;
        SetBasicSkillCDStatus(mIsCooltime, mSprites["cool"].fillAmount);
    }

    /// <summary>
    /// For a combo skill, the flag goes to both of its basic skills instead of the combo's own
    /// info; a basic skill sets its own flag.
    /// </summary>
    private void SetBasicSkillCDStatus(bool CDStatus, float ratio)
    {
        if (Share.SkillInfo.IsComboSkill(SkillInfo.skillID))
        {
            int firstChildID;
            int secondChildID;
            Share.SkillInfo.GetBasicIDsFromComboSkillID(SkillInfo.skillID, out firstChildID, out secondChildID);
            PLAYER.GetBasicSkillInfoBySkillID(firstChildID).IsOnCD = CDStatus;
            PLAYER.GetBasicSkillInfoBySkillID(secondChildID).IsOnCD = CDStatus;
            return;
        }
        SkillInfo.IsOnCD                        = CDStatus;
    }

    /// <summary>
    /// Pressed enables the scale component; released disables it.
    /// </summary>
    public void SetPressStatus(bool press)
    {
        if (true == press)
        {
            mScale.enabled = true;
        }
        else
        {
            mScale.enabled = false;
        }
    }

    /// <summary>
    /// lock
    /// </summary>
    public void Lock(bool enable)
    {
        mSprites["lock"].enabled = enable;
        mCollider.enabled = !enable;
    }

    public bool GetLockStatus()
    {
        return !mCollider.enabled;
    }

    /// <summary>
    /// Does nothing while the actor is dead. An empty slot is marked on cooldown, and Process then
    /// resets that flag because the slot has no skill. Otherwise it does the same joystick and
    /// delay setup as a normal click but skips OnClick's guide, town and cooldown checks;
    /// OnClickNormalSkill still applies its own checks after the delay.
    /// </summary>
    public void AutoCastSkill()
    {
        if (PLAYER.CurrentActor.State == CharacterState.DEAD)
            return;

        if (null == SkillInfo)
        {
            IsOnCD                          = true;
            return;
        }

        PLAYER.DisableJoystick(true);
        PLAYER.CurrentActor.isSkillStand = true;
        float delayTime = 0;
        if (PLAYER.CurrentActor.DeltaAnimTime > 0)
            delayTime = PLAYER.CurrentActor.BreakAnimTime * PLAYER.CurrentActor.GetAttackTime() - PLAYER.CurrentActor.DeltaAnimTime;
        StartCoroutine(OnClickSkill_Delay(delayTime));
    }
    #endregion
}
