/*
 * Small menu for changing one member's job rank. Init stores the member and places the menu, and
 * each rank button sends an assign request through FamilyManager. A request is blocked with a
 * floating message when the member already holds that rank. Handing over the Top rank also needs a
 * yes/no confirmation and an online member.
 */
using DataProperty;
using System.Collections.Generic;
using UnityEngine;

public class Panel_FamilyJobOp : IPanel
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    FamilyMemberInfo mInfo;
    UIGrid mGrid;
    FamilyManager mManager;

    protected override void OnAwake()
    {
        UI.AddPanel(this);

        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mGrid = transform.FindChild("Grid").GetComponent<UIGrid>();

        UIEventListener.Get(mSprites["Top"].gameObject).onClick = OnTopClick;
        UIEventListener.Get(mSprites["Second"].gameObject).onClick = OnSecondClick;
        UIEventListener.Get(mSprites["Elite"].gameObject).onClick = OnEliteClick;
        UIEventListener.Get(mSprites["Normal"].gameObject).onClick = OnNormalClick;
        UIEventListener.Get(mSprites["Mask"].gameObject).onClick = OnMaskClick;

        mManager = FamilyManager.Inst;
    }

    /// <summary>
    /// Clicking the mask behind the menu closes it.
    /// </summary>
    void OnMaskClick( GameObject obj )
    {
        SetVisible(false);
    }

    void OnTopClick( GameObject obj )
    {
        string msg = TEXT.MESSAGE("FamilyTopChangeConfirm");
        UI.MessageBox_YesNo(msg, TopChangeConfirmCB, "UI");
    }

    /// <summary>
    /// Runs after the yes/no box; a "no" does nothing, and an offline member gets a message instead
    /// of a request.
    /// </summary>
    void TopChangeConfirmCB( bool isYes )
    {
        if (isYes)
        {
            if (!mInfo.Online)
            {
                UI.FloatingBox(TEXT.MESSAGE("FamilyNumberNotOnline"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
                return;
            }
            mManager.SendAssign(mInfo.Uid, FamilyMemberInfo.Type.Top);
        }
    }

    void OnSecondClick( GameObject obj )
    {
        // No request is sent if the member is already Second; the same check guards Elite and
        // Normal below.
        if (mInfo.JobType == FamilyMemberInfo.Type.Second)
        {
            UI.FloatingBox(TEXT.MESSAGE("FamilyAreadySec"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }
        mManager.SendAssign(mInfo.Uid, FamilyMemberInfo.Type.Second);
    }

    void OnEliteClick( GameObject obj )
    {
        if (mInfo.JobType == FamilyMemberInfo.Type.Elite)
        {
            UI.FloatingBox(TEXT.MESSAGE("FamilyAreadyElite"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }
        mManager.SendAssign(mInfo.Uid, FamilyMemberInfo.Type.Elite);
    }

    void OnNormalClick( GameObject obj )
    {
        if (mInfo.JobType == FamilyMemberInfo.Type.Normal)
        {
            UI.FloatingBox(TEXT.MESSAGE("FamilyAreadyNormal"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }
        mManager.SendAssign(mInfo.Uid, FamilyMemberInfo.Type.Normal);
    }

    /// <summary>
    /// Sets the target member that every button handler uses, then moves the menu and re-lays out
    /// its grid.
    /// </summary>
    public void Init( FamilyMemberInfo info, Vector3 pos )
    {
        mInfo = info;
        this.transform.localPosition = pos;

        mGrid.Reposition();
    }
}
