/*
 * A small popup listing ways to get a skill book. Two of its buttons only show a "function closed"
 * message, and the back button runs the close callback passed to Init.
 */
using UnityEngine;

public class SkillBookGet : MonoBehaviour
{
    private delegate void CloseEvent();
    private UISprite mMask;
    private UISprite mTeamDungeonBtn;
    private UISprite mQuickGetBtn;
    private UISprite mBackBtn;

    private System.Action mClose;

    void Awake()
    {
        mMask = transform.FindChild("Sprite_Mask").GetComponent<UISprite>();
        mTeamDungeonBtn = transform.Find("Way1/Sprite_SkillWay1").GetComponent<UISprite>();
        mQuickGetBtn = transform.Find("Way2/Sprite_SkillWay2").GetComponent<UISprite>();
        mBackBtn = transform.FindChild("Sprite_SkillBack").GetComponent<UISprite>();

        // Plain assignment replaces any click handlers already on these buttons instead of adding
        // to them.
        UIEventListener.Get(mTeamDungeonBtn.gameObject).onClick = TeamDungeonClick;
        UIEventListener.Get(mQuickGetBtn.gameObject).onClick = QuickGetClick;
        UIEventListener.Get(mBackBtn.gameObject).onClick = BackClick;
    }

    public void Init(System.Action close)
    {
        mClose = close;
    }

    private void TeamDungeonClick(GameObject go)
    {
        UI.FloatingBox(TEXT.MESSAGE("Function_Closed"));
    }

    private void QuickGetClick(GameObject go)
    {
        UI.FloatingBox(TEXT.MESSAGE("Function_Closed"));
    }

    private void BackClick(GameObject go)
    {
        // Back does nothing until Init has supplied a callback.
        if (mClose != null)
        {
            mClose();
        }
    }
}
