/*
 * Shows six equipped-skill slots for PVP and plays a cooldown animation on the slots whose
 * equipped skill matches a given ID. The slots are created once in OnAwake under EquipSlotRoot,
 * and each open refills them from PLAYER.GetEquippedSkill through OnInvalidate.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_PVPSkillSlot : IPanel
{
    UnityEngine.Transform mEquipSlotRoot = null;
    List<ListItem_PVPSkillIcon> mESkillSlots = null;

    [HideInInspector]
    JJCSkillDetailInfo mDetail;
    public JJCSkillDetailInfo DetailInfo
    {
        get { return mDetail; }
    }

    private string mSkillAtlasName = "SkillIcon_HuoFaS";

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_PVPSkillSlot>(this);

        mEquipSlotRoot = transform.FindChild("EquipSlotRoot");
        mDetail = transform.FindChild("SkillDetailInfo").GetComponent<JJCSkillDetailInfo>();

        mESkillSlots = new List<ListItem_PVPSkillIcon>();
        // Only slots 0 to 2 get explicit positions, a column with 93 units between slots; slots 3
        // to 5 are created at (0, 0).
        for (int i = 0; i < 6; ++i)
        {
            Vector2 position = new Vector2(0.0f, 0.0f);
            ListItem_PVPSkillIcon control = null;
            switch (i)
            {
                case 0:
                    position = new Vector2(-20.0f, 93.0f);
                    break;
                case 1:
                    position = new Vector2(-20.0f, 0.0f);
                    break;
                case 2:
                    position = new Vector2(-20.0f, -93.0f);
                    break;
            }
            control = UI.CreateListSkill<ListItem_PVPSkillIcon>(mEquipSlotRoot, position);

            mESkillSlots.Add(control);
        }
    }

    public void ShowCDAni(int skillId)
    {
        for (int i = 0; i < 6; ++i)
        {
            // Every slot holding that skill plays its animation, not only the first match.
            if (PLAYER.GetEquippedSkill(i) != null &&
                PLAYER.GetEquippedSkill(i).skillID == skillId)
            {
                mESkillSlots[i].Play();
            }
        }
    }

    protected override void OnOpen()
    {
        Invalidate();
    }
    
    protected override void OnInvalidate()
    {
        for (int i = 0; i < 6; ++i)
        {
            mESkillSlots[i].skillInfo = PLAYER.GetEquippedSkill(i);
            if (mESkillSlots[i].skillInfo != null)
            {
                // An empty slot keeps the atlas name of the last filled slot before it. If no slot
                // before it is filled, it uses the value left from earlier calls, which starts as
                // the field's default.
                mSkillAtlasName = mESkillSlots[i].skillInfo.AtlasName;
            }
            mESkillSlots[i].AtlasName = mSkillAtlasName;
            mESkillSlots[i].Init();
        }
    }
}
