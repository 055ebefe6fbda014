// The skills tab of the character sheet, the basic
// skills of the player's job (ListItem_SkillSimpleIcon), locked until learnt.
using System.Collections.Generic;
using UnityEngine;

public class Panel_JobSkillPreview : IPanel
{
    private List<ListItem_SkillSimpleIcon> mIcons = new List<ListItem_SkillSimpleIcon>();

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_JobSkillPreview>(this);
    }

    public void Init()
    {
        Release();
        Transform grid = transform.FindChild("Grid");
        int[] ids = Share.SkillInfo.GetBasicSkillIDsByJob(PLAYER.CurrentActorInfo.jobID);
        for (int i = 0; i < ids.Length; i++)
        {
            ListItem_SkillSimpleIcon icon = UI.CreateListItem<ListItem_SkillSimpleIcon>(grid, new Vector3(100f * i, 0f, 0f));
            Share.SkillInfo have = PLAYER.GetSkillInfoByID(ids[i]);
            icon.Init(ids[i], have == null || have.IsLocked);
            icon.OnInvalidate();
            mIcons.Add(icon);
        }
    }

    public void Release()
    {
        foreach (ListItem_SkillSimpleIcon icon in mIcons)
            Destroy(icon.gameObject);
        mIcons.Clear();
    }
}
