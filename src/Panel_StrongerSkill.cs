/*
 * Shows the detail view for the skill strengthening item: one row per grid child, filled from the
 * player's basic skill in the same slot, plus a tip driven by the item's Status. Init must run
 * first because both update methods read the stored info. The Go button opens Panel_RoleInfo in
 * SkillPreview mode and hides this panel. Closing that panel shows Panel_Stronger again.
 */
using UnityEngine;
using System.Collections.Generic;


public class Panel_StrongerSkill : IPanel
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    StrongerItemInfo mInfo;

    Transform mGrid;
    /// <summary>
    /// Rows are keyed by child index and filled once in OnAwake. The keys run from 0 to childCount
    /// - 1, matching the slot numbers UpdateInfo asks for.
    /// </summary>
    Dictionary<int, ListItem_StrongerSkill> mSkills = new Dictionary<int, ListItem_StrongerSkill>();

    public Panel_StrongerSkill()
    {

    }

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_StrongerSkill>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mGrid = transform.FindChild("Grid");
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseClick;
        UIEventListener.Get(mSprites["Go"].gameObject).onClick = OnGoBtnClick;

        for (int i = 0; i < mGrid.childCount; i++)
        {
            ListItem_StrongerSkill item = mGrid.GetChild(i).GetComponent<ListItem_StrongerSkill>();
            mSkills.Add(i, item);
        }
    }

    public void Init(StrongerItemInfo info)
    {
        mInfo = info;
        UpdateInfo();
        UpdateBottomTip();
    }

    public void UpdateBottomTip()
    {
        if (mInfo.Status == StrongerItemInfo.State.NonePass)
        {
            // Each tip gets only the target value, never the current one.
            mLabels["DetailTip"].text = string.Format(TEXT.LABEL(mInfo.MinTip), mInfo.Min);
        }
        else if (mInfo.Status == StrongerItemInfo.State.MinPass)
        {
            mLabels["DetailTip"].text = string.Format(TEXT.LABEL(mInfo.PerfectTip), mInfo.Perfect);
        }
        else if (mInfo.Status == StrongerItemInfo.State.PerfectPass)
        {
            mLabels["DetailTip"].text = TEXT.LABEL(mInfo.AllPassTip);
        }
    }

    // ! 初始化信息
    public void UpdateInfo()
    {
        mLabels["Title"].text = TEXT.LABEL("StrongSkillDetail");
        mLabels["Go"].text = TEXT.LABEL("GoToLevel");
        for (int i = 0; i < mGrid.childCount; i++)
        {
            Share.SkillInfo info = PLAYER.GetBasicSkillInfoBySlot(i);
            // A slot without a basic skill hides its row, so a row filled by an earlier call does
            // not keep showing old data.
            if(info != null)
            {
                mSkills[i].gameObject.SetActive(true);
                mSkills[i].Init(info, mInfo, i);
            }
            else
            {
                mSkills[i].gameObject.SetActive(false);
            }
        }
    }

    private void OnCloseClick(GameObject obj)
    {
        SetVisible(false);
        UI.GetPanel<Panel_Stronger>().SetVisible(true);
    }

    private void OnGoBtnClick(GameObject obj)
    {
        Panel_RoleInfo panel = UI.GetPanel<Panel_RoleInfo>();
        panel.Sepcified = Panel_RoleInfo.Mode.SkillPreview;
        panel.SetVisible(true);
        // show is attached as the close callback, so leaving role info returns to Panel_Stronger.
        panel.OnCloseEvent = show;
        SetVisible(false);
    }

    private void show()
    {
        UI.GetPanel<Panel_Stronger>().SetVisible(true);
    }
}
