// The project's ListItem_StrongerCondition (missing from the tree): one condition row of a stronger tab;
// its button opens the matching detail panel.
using System.Collections.Generic;
using UnityEngine;

public class ListItem_StrongerCondition : MonoBehaviour
{
    protected Dictionary<string, UILabel> mLabels;
    protected Dictionary<string, UISprite> mSprites;

    public StrongerItemInfo Info;

    void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        // The button is wired once. The handler reads Info when clicked, so it follows later Init
        // calls.
        UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnBtnClick;
    }

    public void Init(StrongerItemInfo info)
    {
        Info = info;
        UpdateInfo();
    }

    public void UpdateInfo()
    {
        if (Info == null)
            return;
        mLabels["Name"].text = TEXT.LABEL(Info.Name);
        // The tip depends on the state: MinPass picks the perfect tip, PerfectPass the all-pass
        // tip, and any other state the min tip.
        string tip = Info.Status == StrongerItemInfo.State.MinPass ? Info.PerfectTip : Info.Status == StrongerItemInfo.State.PerfectPass ? Info.AllPassTip : Info.MinTip;
        // The target level is Perfect once MinPass is reached and Min otherwise. Non-skill tips
        // get four arguments: the needed count, the level, CurNum and MinNum. For example, at
        // MinPass with PerfectNum 6, Perfect 10, CurNum 4 and MinNum 3, the format gets 6, 10, 4,
        // 3.
        int level = Info.Status == StrongerItemInfo.State.MinPass ? Info.Perfect : Info.Min;
        // A skill's tip takes the level alone, as its detail page (Panel_StrongerSkill) fills it.
        mLabels["Tip"].text = Info.Name.StartsWith("Skill") ? string.Format(TEXT.LABEL(tip), level)
            : string.Format(TEXT.LABEL(tip), Info.Status == StrongerItemInfo.State.MinPass ? Info.PerfectNum : Info.MinNum, level, Info.CurNum, Info.MinNum);
        // The pass mark shows only at PerfectPass.
        mSprites["Pass"].enabled = Info.Status == StrongerItemInfo.State.PerfectPass;
    }

    /// <summary>
    /// Info must be set before a click, since the handler reads Info.Name.
    /// </summary>
    void OnBtnClick(GameObject go)
    {
        // Dispatches on the name prefix: Equip and Pet names have their own panels, and every
        // other name opens the skill panel. Each panel is made visible before Init.
        if (Info.Name.StartsWith("Equip"))
        {
            Panel_StrongerEquip panel = UI.GetPanel<Panel_StrongerEquip>();
            panel.SetVisible(true, false);
            panel.Init(Info);
        }
        else if (Info.Name.StartsWith("Pet"))
        {
            Panel_StrongerPet panel = UI.GetPanel<Panel_StrongerPet>();
            panel.SetVisible(true, false);
            panel.Init(Info);
        }
        else
        {
            Panel_StrongerSkill panel = UI.GetPanel<Panel_StrongerSkill>();
            panel.SetVisible(true, false);
            panel.Init(Info);
        }
    }
}
