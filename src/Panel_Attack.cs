// The attack button and the equipped skill buttons of the HUD.
using System.Collections.Generic;
using UnityEngine;

public class Panel_Attack : IPanel
{
    private static readonly Vector2[] SlotPositions =
    {
        new Vector2(-260f, 40f), new Vector2(-220f, 150f), new Vector2(-110f, 210f),
        new Vector2(-330f, -60f), new Vector2(-40f, 260f), new Vector2(-400f, 60f),
    };

    private List<ListItem_SkillIcon> mSlots = new List<ListItem_SkillIcon>();

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Attack>(this);
        Transform root = transform.FindChild("SkillRoot");
        for (int i = 0; i < PLAYER.MaxEquipSlots; ++i)
        {
            ListItem_SkillIcon icon = UI.CreateListSkill<ListItem_SkillIcon>(root, SlotPositions[i]);
            icon.Init();
            mSlots.Add(icon);
        }
        PLAYER.mESkillSlots = mSlots;
        UIEventListener.Get(transform.FindChild("Button_Attack").gameObject).onClick += OnAttackClick;
        SetShowPosition_BottomRight();
    }

    protected override void OnOpen()
    {
        Invalidate();
    }

    protected override void OnInvalidate()
    {
        for (int i = 0; i < mSlots.Count; ++i)
            mSlots[i].OnInvalidate(PLAYER.GetEquippedSkill(i), i, false); // 0-based: the icon sends it + 1
    }

    protected override void OnUpdate()
    {
        foreach (ListItem_SkillIcon icon in mSlots)
            icon.Process(Time.deltaTime);
    }

    private void OnAttackClick(GameObject go)
    {
        if (PLAYER.CurrentActor == null || PLAYER.CurrentActor.IsDead)
            return;
        PLAYER.CurrentActor.isSkillStand = true; // as a skill button does; the target search needs it
        int target = PLAYER.GetAttackTargetID();
        PLAYER.AutoAttack(target != 0 ? target : -1); // 0 is "none found"; AutoAttack takes -1 for no target
    }

    // Auto-hunt and the auto potion press the skill button of that slot.
    public void SetAutoSkill(int slot, bool isMedicine)
    {
        if (slot >= 0 && slot < mSlots.Count)
            mSlots[slot].AutoCastSkill();
    }

    public void SetEquipSlotSkillIsCooltime(int skillID)
    {
        foreach (ListItem_SkillIcon icon in mSlots)
        {
            if (icon.SkillInfo != null && icon.SkillInfo.skillID == skillID)
                icon.IsOnCD = true;
        }
    }
}
