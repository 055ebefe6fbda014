/*
 * Dims the screen behind the skill detail panels. Clicking the backdrop hides any open skill
 * detail panel and then the mask itself.
 */
using UnityEngine;

public class Panel_DarkMask : IPanel
{
    private UISprite mBG;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_DarkMask>(this);

        mBG = transform.FindChild("_FrameBG").GetComponent<UISprite>();

        UIEventListener.Get(mBG.gameObject).onClick += OnClick;
    }

    protected override void OnOpen()
    {

    }
    /// <summary>
    /// Closing the mask while the job preview is visible also closes that preview and refreshes the
    /// job changing panel.
    /// </summary>
    protected override void OnClose()
    {
        if (UI.GetPanel<Panel_JobPreview>().IsVisible())
        {
            UI.GetPanel<Panel_JobPreview>().Close_go();
            UI.GetPanel<Panel_JobChangingSystem>().Invalidate();
        }
    }
    void OnClick(GameObject go)
    {
        if (UI.GetPanel<Panel_BasicSkillDetail>().IsVisible())
        {
            UI.SetVisiblePanel<Panel_BasicSkillDetail>(false);
        }
        if (UI.GetPanel<Panel_ComboSkillDetail>().IsVisible())
        {
            UI.SetVisiblePanel<Panel_ComboSkillDetail>(false);
        }

        SetVisible(false);
    }
}
