/*
 * Drives one entry in a skill list. It turns a skill's lock, equip and combo flags into one
 * display state. It then shows, hides and fills the child sprites and labels that Init collected
 * by name, and switches the drag component and the collider on or off. Init must run before either
 * OnInvalidate overload, because every later method indexes mLabels and mSprites and uses mDrag
 * and mCollider. Clicks on the row or on its icon open a basic or combo detail panel placed at the
 * icon.
 */
using UnityEngine;
using System.Collections.Generic;
using Share;

public class ListItem_SkillDragIcon : MonoBehaviour
{
    /// <summary>
    /// Display states. UpdateState picks exactly one per refresh, and the order of its checks sets
    /// which flag wins.
    /// </summary>
    private enum ICONSTATE
    {
        NONE = 0,
        BASIC_LOCK,
        BASIC_EQUIPPED,
        BASIC_UNEQUIPPED,
        COMBO
    }

    private Transform                   mTransform;
    /// <summary>
    /// Child elements keyed by name, as UI.GetUIElement returns them. The code indexes "icon",
    /// "gray", "empty", "event", "status", "level", "skillName", "skillDescription" and "CD", so
    /// each key must exist or the lookup throws KeyNotFoundException.
    /// </summary>
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private Share.SkillInfo             mSkillInfo;
    private bool                        mIsOnDrag   = false;
    /// <summary>
    /// Set from outside through SetSkillEvent and overwritten by CheckEvent. While true, the
    /// unequipped and equipped layouts show the "event" sprite.
    /// </summary>
    private bool                        mIsEvent    = false;

    private BoxCollider mCollider;
    private UI_DragDropSkills mDrag;

    private ICONSTATE mState = ICONSTATE.NONE;
    
    #region Properties
    public Share.SkillInfo SkillInfo
    {
        get { return mSkillInfo; }
    }
    #endregion



    #region API function
    public void SetSkillEvent(bool isEvent)
    {
        mIsEvent = isEvent;
    }

    public void Init()
    {
        mTransform                      = transform;
        if (null != mTransform)
        {
            mLabels = UI.GetUIElement<UILabel>(mTransform);
            mSprites = UI.GetUIElement<UISprite>(mTransform);
        }

        mState                          = ICONSTATE.NONE;
        mCollider                       = GetComponent<BoxCollider>();
        // The drag component is taken from the icon sprite's object, not from this object.
        mDrag                           = mSprites["icon"].GetComponent<UI_DragDropSkills>();

        // Icon clicks go to OnIconClick and clicks on this object go to OnBtnClick. Because the
        // handlers are added with +=, calling Init twice registers each handler twice.
        UIEventListener.Get(mSprites["icon"].gameObject).onClick += OnIconClick;
        UIEventListener.Get(gameObject).onClick += OnBtnClick;
    }

    /// <summary>
    /// Null info gives NONE. Otherwise combo mode beats every flag, then locked, then equipped,
    /// else unequipped. For example, a locked skill drawn in combo mode becomes COMBO.
    /// </summary>
    private void UpdateState(Share.SkillInfo info, bool isComboMode)
    {
        if (null == info)
        {
            mState = ICONSTATE.NONE;
        }
        else
        {
            if(isComboMode) { mState = ICONSTATE.COMBO; return; }

            if (info.IsLocked)    { mState = ICONSTATE.BASIC_LOCK; return; }

            if (info.IsEquipped ) { mState = ICONSTATE.BASIC_EQUIPPED; return; }

            mState = ICONSTATE.BASIC_UNEQUIPPED;
        }
    }

    /// <summary>
    /// Forces BASIC_UNEQUIPPED without reading the skill's flags, then reworks that layout to mark
    /// the skill as paired with secSkillName.
    /// </summary>
    public void OnInvalidate(Share.SkillInfo skillInfo, string secSkillName)
    {
        mSkillInfo = skillInfo;
        mState = ICONSTATE.BASIC_UNEQUIPPED;

        OnInvalidateUnEquippedState();

        // These lines must follow OnInvalidateUnEquippedState, which hides the status label and
        // enables dragging. Here the status is shown again, the gray overlay goes on and dragging
        // goes off, while the collider keeps clicks working.
        mLabels["status"].enabled = true;
        mLabels["status"].text = "[已与["+"00ffff"+"]" + secSkillName +"[-]组合]"; ;

        mSprites["gray"].enabled = true;
        mCollider.enabled = true;
        mDrag.enabled = false;
    }

    public void OnInvalidate(Share.SkillInfo skillInfo, bool isComboMode)
    {
        mSkillInfo = skillInfo;
        UpdateState(skillInfo, isComboMode);

        switch(mState)
        {
            case ICONSTATE.NONE:                { OnInvalidateNoneState();      } break;
            case ICONSTATE.BASIC_LOCK:          { OnInvalidateLockState();      } break;
            case ICONSTATE.BASIC_UNEQUIPPED:    { OnInvalidateUnEquippedState();} break;
            case ICONSTATE.BASIC_EQUIPPED:      { OnInvalidateEquippedState();  } break;
            case ICONSTATE.COMBO:               { OnInvalidateComboState();     } break;
        }
    }
    #endregion



    #region Function: For All states.
    /// <summary>
    /// Leaves only the "empty" sprite visible; every other sprite and every label is hidden.
    /// </summary>
    private void SetEmptySkill()
    {
        mSprites["empty"].enabled = true;
        ZALVEROUtil.ForEach(mSprites, sprite => { if (sprite.Key != "empty") sprite.Value.enabled = false; });
        ZALVEROUtil.ForEach(mLabels, label => { label.Value.enabled = false; });
    }

    private void OnInvalidateNoneState()
    {
        SetEmptySkill();
        mDrag.enabled = false;
        mCollider.enabled = false;
    }

    /// <summary>
    /// Dragging stays off because UpdateNormal disabled it. The collider is on so a click can still
    /// open the detail panel.
    /// </summary>
    private void OnInvalidateLockState()
    {
        UpdateNormal();

        mSprites["gray"].enabled = true;

        mLabels["level"].enabled = false;
        mLabels["status"].enabled = true;
        mLabels["status"].text = "解锁等级: " + mSkillInfo.UnLockLevel + "级";

        mCollider.enabled = true;
    }

    /// <summary>
    /// Besides COMBO, this is the only state that enables dragging. CheckEvent runs last and
    /// overwrites both the level label and mIsEvent, so the mIsEvent check above uses the value
    /// from before that recheck.
    /// </summary>
    private void OnInvalidateUnEquippedState()
    {
        UpdateNormal();

        if(mIsEvent)mSprites["event"].enabled = true;

        mDrag.enabled = true;
        mLabels["level"].enabled = true;
        mLabels["level"].text = "LV "+mSkillInfo.Level;
        mLabels["status"].enabled = false;

        mCollider.enabled = true;

        CheckEvent();
    }

    /// <summary>
    /// Draws like the unequipped state but keeps dragging off and shows the gray overlay with an
    /// equipped status text.
    /// </summary>
    private void OnInvalidateEquippedState()
    {
        UpdateNormal();

        if (mIsEvent) mSprites["event"].enabled = true;

        mLabels["level"].enabled = true;
        mLabels["level"].text = "LV " + mSkillInfo.Level;
        mLabels["status"].enabled = true;
        mLabels["status"].text = "[已装备]";

        mCollider.enabled = true;

        mSprites["gray"].enabled = true;

        CheckEvent();
    }

    /// <summary>
    /// Splits the combo ID into its two basic skills and shows their names joined by " + ". The
    /// level is their average rounded down, for example levels 5 and 8 give 13 &gt;&gt; 1 = 6.
    /// </summary>
    private void OnInvalidateComboState()
    {
        UpdateNormal();

        mLabels["status"].enabled = true;
        mDrag.enabled = true;

        int basicID1 = 0;
        int basicID2 = 0;

        Share.SkillInfo.GetBasicIDsFromComboSkillID(mSkillInfo.skillID, out basicID1, out basicID2);

        Share.SkillInfo skill1 = PLAYER.GetBasicSkillInfoBySkillID(basicID1);
        Share.SkillInfo skill2 = PLAYER.GetBasicSkillInfoBySkillID(basicID2);

        mLabels["status"].text = "[" + skill1.skillName + " + " + skill2.skillName + "]";

        mLabels["level"].enabled = true;
        mLabels["level"].text = "LV " + ((skill1.Level + skill2.Level) >> 1);
        mCollider.enabled = true;
    }

    /// <summary>
    /// Common reset for every non-empty state. It needs mSkillInfo to be non-null. The gray overlay
    /// gets the same sprite name as the icon, so when it is shown it covers the icon with the same
    /// picture.
    /// </summary>
    private void UpdateNormal()
    {
        mSprites["gray"].enabled = false;
        mSprites["gray"].spriteName = mSkillInfo.icon;

        mSprites["event"].enabled = false;
        mDrag.enabled = false;

        mSprites["icon"].enabled = true;
        mSprites["icon"].spriteName = mSkillInfo.icon;
        
        mLabels["skillName"].enabled = true;
        mLabels["skillName"].text = mSkillInfo.skillName;

        mLabels["skillDescription"].enabled = true;
        mLabels["skillDescription"].text = mSkillInfo.Description;

        mLabels["CD"].enabled = true;
        mLabels["CD"].text = "冷却时间: " + mSkillInfo.totalCooltime + "秒";
    }

    private void EnableSkillIcon()
    {
        mSkillInfo.IsOnCD = false;
        mLabels["CD"].text = "冷却时间: " + mSkillInfo.totalCooltime + "秒";
        mSprites["gray"].enabled = false;
        mDrag.enabled = true;
    }

    private void FixedUpdate()
    {
    }

    /// <summary>
    /// Passes current gold, actor level and skill level to PLAYER.JudgeSkillUpgrade. If that
    /// returns true, the event flag and sprite turn on and the level label switches to upgrade text
    /// at font size 20. If it returns false, both are cleared and the label shows "LV n".
    /// </summary>
    private void CheckEvent()
    {
        if (PLAYER.JudgeSkillUpgrade(
            PLAYER.Currrencise[CurrenciesType.GOLD], 
            PLAYER.CurrentActorInfo.level, mSkillInfo.Level))
        {
            mIsEvent                                = true;
            mSprites["event"].enabled               = true;

            mLabels["level"].enabled                = true;
            mLabels["level"].text                   = "可升级";
            mLabels["level"].fontSize               = 20;
            mLabels["level"].fontStyle              = FontStyle.Normal;
        }
        else
        {
            mIsEvent                                = false;
            mSprites["event"].enabled               = false;

            mLabels["level"].enabled                = true;
            mLabels["level"].text                   = "LV " + mSkillInfo.Level.ToString();
        }
    }

    /// <summary>
    /// True only when not dragging and the icon sprite is visible. In the NONE state SetEmptySkill
    /// hides the icon, so an empty entry cannot be dragged.
    /// </summary>
    public bool CanDrag
    {
        get
        {
            bool bFlag = true;
            return (false == mIsOnDrag) && (mSprites["icon"].enabled == bFlag);
        }
    }
    #endregion

    #region Function: For 点击Icon
    private Vector3 GetIconUIPosition()
    {
        // Sums just two local positions: this item's and that of its ancestor six levels up. The
        // offsets of the ancestors in between are not added.
        return mTransform.localPosition + mTransform.parent.parent.parent.parent.parent.parent.localPosition;
    }

    /// <summary>
    /// Both panel types are used through Panel_BaseSkillDetail. The panel opens in the HIDE state
    /// and is placed at the icon's position and size.
    /// </summary>
    private void ShowSkillDetail(bool combo, Share.SkillInfo info)
    {
        Panel_BaseSkillDetail panel = null;
        if (combo) panel = UI.GetPanel<Panel_ComboSkillDetail>();
        else panel = UI.GetPanel<Panel_BasicSkillDetail>();
        panel.Init(info, Panel_BaseSkillDetail.STATE.HIDE);
        panel.InitPos(GetIconUIPosition(), mSprites["icon"].width, mSprites["icon"].height);
        panel.SetVisible(true, true);
    }
  
    //文字响应点击
    public void OnBtnClick(GameObject go)
    {
        // The panel type follows the current display state, not the skill ID.
        if (ICONSTATE.COMBO == mState)
            ShowSkillDetail(true,mSkillInfo);
        else
            ShowSkillDetail(false, mSkillInfo); 
    }

    //图标响应点击
    public void OnIconClick(GameObject go)
    {
        // The skill info comes from the ListItem_SkillDragIcon on the clicked object's parent
        // rather than from mSkillInfo.
        if (ICONSTATE.COMBO == mState)
            ShowSkillDetail(true, go.transform.parent.GetComponent<ListItem_SkillDragIcon>().SkillInfo);
        else
            ShowSkillDetail(false, go.transform.parent.GetComponent<ListItem_SkillDragIcon>().SkillInfo); 
    }
    #endregion
}
