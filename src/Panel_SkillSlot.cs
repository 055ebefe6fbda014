// The equipped skill slots as the skill inventory shows
// them; in inventory mode a slot takes the skill dropped or tapped onto it.
using System.Collections.Generic;
using UnityEngine;

public class Panel_SkillSlot : IPanel
{
    public List<ListItem_SkillIcon> ESkillSlots = new List<ListItem_SkillIcon>();
    public bool mIsEventoryMode;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_SkillSlot>(this);
        Transform root = transform.FindChild("EquipSlotRoot");
        for (int i = 0; i < PLAYER.MaxEquipSlots; ++i)
        {
            ListItem_SkillIcon icon = UI.CreateListSkill<ListItem_SkillIcon>(root, new Vector3(-250f + i * 100f, 0f, 0f));
            icon.Init();
            ESkillSlots.Add(icon);
        }
    }

    protected override void OnOpen()
    {
        Invalidate();
    }

    protected override void OnClose()
    {
        mIsEventoryMode = false;
    }

    protected override void OnInvalidate()
    {
        for (int i = 0; i < ESkillSlots.Count; ++i)
            ESkillSlots[i].OnInvalidate(PLAYER.GetInventoryEquippedSkill(i), i, mIsEventoryMode);
    }
}
