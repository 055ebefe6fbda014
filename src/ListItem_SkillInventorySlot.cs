// An equip slot of the skill inventory that
// takes the skill dropped on it (DragDropSkillItem) or dragged out of it (DragDropSkillSlot).
using UnityEngine;

public class ListItem_SkillInventorySlot : MonoBehaviour
{
    public float OffsetX = 0f;
    private Share.SkillInfo mSkillInfo;
    private int mEquippedSlotID;

    public Share.SkillInfo SkillInfo { get { return mSkillInfo; } }

    public int EquippedSlotID { get { return mEquippedSlotID; } }

    public void Bind(Share.SkillInfo info, int equippedSlotID)
    {
        mSkillInfo = info;
        mEquippedSlotID = equippedSlotID;
        UISprite icon = transform.FindChild("Sprite_icon").GetComponent<UISprite>();
        icon.enabled = info != null;
        if (info != null)
            UI.UpdateItemIconSprite(icon, info.AtlasName, info.icon);
    }

    public void PlaySkillCombo()
    {
        OBJ.CreateObject("Effect/UI/effect/UI_effect/skill_combo", transform);
    }
}
