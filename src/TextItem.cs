/*
 * Renders a general chat text row. For messages flagged as family-party invitations, it makes the
 * Box child clickable: the player enters the family bar when a verification passes and the party
 * can be joined, and sees a floating notice otherwise.
 */
using UnityEngine;
using Util;

public class TextItem : MsgBaseItem
{
    private CustomLabel mCustomLabel;

    public string Text
    {
        get { return mCustomLabel.text; }
        set { mCustomLabel.text = value; }
    }

    protected override void OnInit()
    {
        base.OnInit();
        mCustomLabel = transform.GetComponentInChildren<CustomLabel>();
    }

    protected override void OnDataSet()
    {
        base.OnDataSet();
        if (mData.FamilyPartyFlag)
        {
            UIEventListener.Get(transform.Find("Box").gameObject).onClick = OnBoxClick;
        }
    }

    private void OnBoxClick(GameObject go)
    {
        // Each failure shows a notice: the party start time when it cannot be joined yet, or a
        // condition error when verification fails.
        var isOpen = Util.Verification.Verify(127, PLAYER.CurrentActor, null);
        if (isOpen)
        {
            if (Singleton<GameManager>.inst.CanJoinFamilyParty())
            {
                UI.SetVisiblePanel<Panel_ChatAbove>(false);
                NET.GAME_REQ.Request_EnterFamilyBar();
                return;
            }
            else
            {
                UI.FloatingBox(Singleton<GameManager>.inst.GetFamilyPartyStartTime(), 100,
                    new Color(), 400, "UI", "Sound/system/button_click_2");
                return;
            }
        }
        UI.FloatingBox(TEXT.MESSAGE("OpenCondiError"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
    }
}
