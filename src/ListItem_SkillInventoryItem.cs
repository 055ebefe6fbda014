// A skill of the skill inventory list; its
// icon (DragDropSkillItem) is dragged onto a slot, a tap shows its detail.
using UnityEngine;

public class ListItem_SkillInventoryItem : MonoBehaviour
{
    private Share.SkillInfo mSkillInfo;

    public Share.SkillInfo SkillInfo { get { return mSkillInfo; } }

    public void Bind(Share.SkillInfo info)
    {
        mSkillInfo = info;
        UI.UpdateItemIconSprite(transform.FindChild("Sprite_icon").GetComponent<UISprite>(), info.AtlasName, info.icon);
        transform.FindChild("Sprite_icon").GetComponent<DragDropSkillItem>();   // the icon's drag, as the prefab held it
        transform.FindChild("Label_name").GetComponent<UILabel>().text = info.skillName;
        transform.FindChild("Label_level").GetComponent<UILabel>().text = "LV " + info.Level;
        transform.FindChild("Sprite_lock").gameObject.SetActive(info.IsLocked);
    }

    void OnClick()
    {
        if (mSkillInfo == null)
            return;
        Panel_BaseSkillDetail panel = Share.SkillInfo.IsComboSkill(mSkillInfo.skillID) ? (Panel_BaseSkillDetail)UI.GetPanel<Panel_ComboSkillDetail>() : UI.GetPanel<Panel_BasicSkillDetail>();
        panel.Init(mSkillInfo, mSkillInfo.IsLocked ? Panel_BaseSkillDetail.STATE.HIDE : Panel_BaseSkillDetail.STATE.CHANGE); // a skill learnt: its Change opens the slots
        panel.SetVisible(true, true);
    }
}
