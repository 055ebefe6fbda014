/*
 * Drags a skill from the skill inventory list onto equipped skill slots, either equipping it or
 * combining it with the skill already there. When a drag starts, the icon is cloned under the same
 * parent and the current touch is redirected to the clone, so the later move and release callbacks
 * run on the clone's own DragDropSkillItem. The clone carries a copy of the source skill info and
 * is destroyed on release whatever the outcome. Equip and combine requests go through
 * PLAYER.Request_SkillInventoryEquipSkill, and the static GuideDoneList callback fires after an
 * equip onto an empty slot or after a combine.
 */
using UnityEngine;

public class DragDropSkillItem : UIDragDropItem
{
    /// <summary>
    /// List item this icon sits under; Start looks it up, and OnDragStart reads its SkillInfo to
    /// hand to the clone.
    /// </summary>
    private ListItem_SkillInventoryItem mSkillIcon;

    /// <summary>
    /// Skill being dragged; only the clone gets this set, in OnDragStart.
    /// </summary>
    private Share.SkillInfo mSkillInfo;

    /// <summary>
    /// Clone spawned by the last drag start; Update keeps pinning its depth while it exists.
    /// </summary>
    private GameObject clone;

    /// <summary>
    /// Static hook shared by every instance; Done, when set, runs after a successful equip onto an
    /// empty slot or after a combine.
    /// </summary>
    public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();
    protected override void Start ()
    {
        base.Start();
        mSkillIcon = gameObject.GetComponentInParent<ListItem_SkillInventoryItem>();
    }
    void Update()
    {
        // Each frame, resets the clone's local z to -100 so it stays at that depth while its x and
        // y follow the drag.
        if (clone != null)
        {
            clone.transform.localPosition = new Vector3(clone.transform.localPosition.x, clone.transform.localPosition.y,-100);
        }

    }
    private void OnDragStart()
    {
        // Returns when the component is disabled or a touch is already being tracked (mTouchID is
        // something other than int.MinValue).
        if (!enabled || mTouchID != int.MinValue) return;
        clone = NGUITools.AddChild(transform.parent.gameObject, gameObject);
        clone.transform.localPosition = transform.localPosition + new Vector3(0f, 0f, -100);
        clone.transform.localRotation = transform.localRotation;
        clone.transform.localScale = new Vector3(1f, 1f, 1f);
        // The touch is pointed at the clone, so from here on NGUI sends drag and release events to
        // the clone, not to the list icon.
        UICamera.currentTouch.pressed = clone;
        UICamera.currentTouch.dragged = clone;
        DragDropSkillItem drag = clone.GetComponent<DragDropSkillItem>();

        // Start is called by hand so the clone has its mSkillIcon lookup and base setup before its
        // skill info is assigned and its drag begins.
        drag.Start();
        drag.mSkillInfo = mSkillIcon.SkillInfo;
        drag.OnDragDropStart();
    }

    protected override void OnDragDropStart()
    {
        SOUND.PlaySound("Sound/system/button_pick_up");
        base.OnDragDropStart();
    }

    /// <summary>
    /// Picks the skill to equip: dragging onto an empty slot (target null) gives src's id, two
    /// basic skills give CalComboSkillID(src, target), and if either one is a combo skill src's id
    /// is kept; the starting empty id is always overwritten.
    /// </summary>
    private int CalTargetSkillID(Share.SkillInfo src, Share.SkillInfo target)
    {
        int targetSkillID = PLAYER.GetEmptySkillID();

        if (target == null)
        {
            return src.skillID;
        }
        if (!Share.SkillInfo.IsComboSkill(src.skillID) && !Share.SkillInfo.IsComboSkill(target.skillID))
        {
            targetSkillID = Share.SkillInfo.CalComboSkillID(src.skillID, target.skillID);
        }
        else
        {
            targetSkillID = src.skillID;
        }
        return targetSkillID;
    }

    /// <summary>
    /// Looks up what is equipped in targetESlotID and passes it to CalTargetSkillID.
    /// </summary>
    private void GetTargetSkillID(int targetESlotID, Share.SkillInfo srcInfo, out int targetSkillID)
    {
        Share.SkillInfo targetInfo = PLAYER.GetEquippedSkill(targetESlotID);
        targetSkillID = CalTargetSkillID(srcInfo, targetInfo);
    }

    protected override void OnDragDropMove(Vector3 delta)
    {
        ListItem_SkillInventorySlot target;
        Panel_SkillOP panel;
        if (UICamera.hoveredObject != null && Util.Verification.Verify(45,PLAYER.CurrentActor,null))
        {
            // The hovered widget's parent holds the slot component, as it does on release.
            target = UICamera.hoveredObject.transform.parent.GetComponent<ListItem_SkillInventorySlot>();
            if (target != null && target.SkillInfo != null)
            {
                // Only when both skills are basic, so they can combine: Centre copies the slot's
                // world position before the OffsetX local shift, and the slot is then set back to
                // that world position.
                if (!Share.SkillInfo.IsComboSkill(mSkillInfo.skillID) && !Share.SkillInfo.IsComboSkill(target.SkillInfo.skillID))
                {
                    Vector3 centre = target.transform.position;
                    Vector3 Centre = new Vector3(centre.x, target.transform.position.y, target.transform.position.z);
                    target.transform.localPosition += new Vector3(target.OffsetX, 0f, 0f);
                    target.transform.position = Centre;
                }
            }
            else
            {
                // Hovering over anything other than a filled slot hides the detail info if the
                // panel is open.
                panel = UI.GetPanel<Panel_SkillOP>();
                if (panel.IsVisible())
                {
                    panel.DisableDetailInfo();
                }
            }
        }
        base.OnDragDropMove(delta);
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
        ListItem_SkillInventorySlot target;
        bool isOnCD;

        if (surface != null)
        {
            target = surface.transform.parent.GetComponent<ListItem_SkillInventorySlot>();
            if (target != null && target.SkillInfo != null)
            {
                // Dropping onto a filled slot, which would combine or replace, needs the Verify
                // check to pass; if it fails, the drag ends with a message.
                if (!Util.Verification.Verify(45, PLAYER.CurrentActor, null))
                {
                    NGUITools.Destroy(gameObject);
                    UI.FloatingBox("Skill Combine is unlock", 100, default(Color), 400, "UI", "Sound/system/button_click_2");
                    return;
                }
            }
            // A combo skill can't be dropped anywhere while one of its sub-skills is on cooldown.
            if (Share.SkillInfo.IsComboSkill(mSkillInfo.skillID))
            {
                isOnCD = PLAYER.CheckSubSkillIsOnCD(mSkillInfo.skillID);
                if (isOnCD)
                {
                    NGUITools.Destroy(gameObject);
                    UI.FloatingBox(TEXT.MESSAGE("Subskill_is_on_CD"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
                    return;
                }
            }

            if (target)
            {
                if (target.SkillInfo == null)
                {
                    // An empty slot takes the dragged skill as it is, combo or basic.
                    PLAYER.Request_SkillInventoryEquipSkill(target.EquippedSlotID, mSkillInfo.skillID, -1, 1000);
                    if (Share.SkillInfo.IsComboSkill(mSkillInfo.skillID))
                    {
                        SOUND.PlaySound("Sound/system/skill_combo_equip");
                        target.PlaySkillCombo();
                    }
                    else
                    {
                        SOUND.PlaySound("Sound/system/item_equip");
                    }
                    if( DragDropSkillItem.GuideDoneList.Done != null )
                        DragDropSkillItem.GuideDoneList.Done();
                }
                else
                {
                    // A filled slot is changed only while its own skill is off cooldown.
                    if (!target.SkillInfo.IsOnCD)
                    {
                        // If either skill is a combo, nothing is merged: the slot is cleared and
                        // then given the dragged skill.
                        if (Share.SkillInfo.IsComboSkill(target.SkillInfo.skillID) || Share.SkillInfo.IsComboSkill(mSkillInfo.skillID))
                        {
                            PLAYER.Request_SkillInventoryEquipSkill(target.EquippedSlotID, PLAYER.GetEmptySkillID(), -1, 1000);
                            PLAYER.Request_SkillInventoryEquipSkill(target.EquippedSlotID, mSkillInfo.skillID, -1, 1000);
                            if (Share.SkillInfo.IsComboSkill(mSkillInfo.skillID))
                            {
                                SOUND.PlaySound("Sound/system/skill_combo_equip");
                                target.PlaySkillCombo();
                            }
                            else
                            {
                                SOUND.PlaySound("Sound/system/item_equip");
                            }
                        }
                        else
                        {
                            // Two basic skills merge: the slot is cleared and then set to
                            // CalComboSkillID with the slot's skill first and the dragged skill
                            // second.
                            PLAYER.Request_SkillInventoryEquipSkill(target.EquippedSlotID, PLAYER.GetEmptySkillID(), -1, 1000);
                            PLAYER.Request_SkillInventoryEquipSkill(target.EquippedSlotID, Share.SkillInfo.CalComboSkillID(target.SkillInfo.skillID, mSkillInfo.skillID), -1, 1000);
                            SOUND.PlaySound("Sound/system/skill_combo_equip");
                            target.PlaySkillCombo();
                            if( DragDropSkillItem.GuideDoneList.Done != null )
                                DragDropSkillItem.GuideDoneList.Done();
                        }
                        Panel_SkillSlot skillslot = UI.GetPanel<Panel_SkillSlot>();
                        // EquippedSlotID is 1-based, so slot 1 maps to ESkillSlots[0]; the
                        // cooldown flag is cleared after a replace or a combine.
                        skillslot.ESkillSlots[target.EquippedSlotID - 1].IsOnCD = false;
                    }
                    else
                    {
                        UI.FloatingBox("can't equip when skill is on CD", 100, default(Color), 400,
                        "UI", "Sound/system/button_click_2");
                    }
                }
            }
        }
        // Reached on every path that does not return early, including drops outside any slot,
        // which change nothing.
        NGUITools.Destroy(gameObject);
        UI.GetPanel<Panel_SkillOP>().DisableDetailInfo();
    }
}
