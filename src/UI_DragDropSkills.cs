// Drags a skill icon of the skill list onto a slot of
// the skill bar, which then equips it.
using UnityEngine;

public class UI_DragDropSkills : UIDragDropItem
{
    protected override void OnDragDropRelease(GameObject surface)
    {
        base.OnDragDropRelease(surface);
        ListItem_SkillDragIcon icon = GetComponentInParent<ListItem_SkillDragIcon>();
        ListItem_SkillIcon target = surface != null ? surface.GetComponentInParent<ListItem_SkillIcon>() : null;
        if (target != null && icon != null && icon.SkillInfo != null && target.EquippedSlotID >= 0)
            PLAYER.Request_SkillInventoryEquipSkill(target.EquippedSlotID + 1, icon.SkillInfo.skillID);
    }
}
