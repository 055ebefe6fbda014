/*
 * Drags a skill that is already equipped in a slot, to move it, swap it with another slot, or
 * unequip it. As in the inventory drag, a clone takes over the touch and receives the release,
 * carrying the source slot's skill info. On release the request pattern depends on
 * PLAYER.SkillInventoryMode: in OUTPUT mode each slot change is a separate request with -1 and
 * 1000 as the last two arguments, and in other modes one request carries both slot and skill
 * pairs.
 */
using UnityEngine;

public class DragDropSkillSlot : UIDragDropItem
{
    /// <summary>
    /// Slot this icon belongs to; its SkillInfo is copied to the clone.
    /// </summary>
    private ListItem_SkillInventorySlot mSkillIcon;

    /// <summary>
    /// Skill being dragged, set only on the clone; its Slot plus one gives the 1-based equipped
    /// slot id used in requests.
    /// </summary>
    private Share.SkillInfo mSkillInfo;

    private GameObject clone;

    /// <summary>
    /// Static hook; Done, when set, runs only after a skill is dragged off onto something that is
    /// not a slot.
    /// </summary>
    public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();
    protected override void Start ()
    {
        base.Start();
        mSkillIcon = gameObject.GetComponentInParent<ListItem_SkillInventorySlot>();

    }
    void Update()
    {
        if (clone != null)
        {
            clone.transform.localPosition = new Vector3(clone.transform.localPosition.x, clone.transform.localPosition.y, -100);
        }
    }

    private void OnDragStart()
    {
        // Skips the drag while disabled or while a touch is already being tracked.
        if (!enabled || mTouchID != int.MinValue) return;

        clone = NGUITools.AddChild(transform.parent.gameObject, gameObject);
        clone.transform.localPosition = transform.localPosition + new Vector3(0f, 0f, -100);
        clone.transform.localRotation = transform.localRotation;
        clone.transform.localScale = new Vector3(1f, 1f, 1f);
        // Redirecting pressed and dragged to the clone makes it the object that gets
        // OnDragDropRelease.
        UICamera.currentTouch.pressed = clone;
        UICamera.currentTouch.dragged = clone;
        DragDropSkillSlot drag = clone.GetComponent<DragDropSkillSlot>();

        drag.Start();
        drag.mSkillInfo = mSkillIcon.SkillInfo;
        drag.OnDragDropStart();
    }

    protected override void OnDragDropStart()
    {
        base.OnDragDropStart();
    }

    /// <summary>
    /// Same choice as in the inventory drag: src's id for an empty target, the combined id for two
    /// basic skills, otherwise src's id.
    /// </summary>
    private int CalTargetSkillID(Share.SkillInfo src, Share.SkillInfo target)
    {
        int targetSkillID = PLAYER.GetEmptySkillID();

        if (target == null)
        {
            return src.skillID;
        }

        if (!Share.SkillInfo.IsComboSkill(src.skillID)&&!Share.SkillInfo.IsComboSkill(target.skillID))
        {
            targetSkillID = Share.SkillInfo.CalComboSkillID(src.skillID, target.skillID);
        }
        else
        {
            targetSkillID = src.skillID;
        }
        return targetSkillID;
    }

    private void GetTargetSkillID(int targetESlotID, Share.SkillInfo srcInfo, out int targetSkillID)
    {
        Share.SkillInfo targetInfo = PLAYER.GetEquippedSkill(targetESlotID); ;

        targetSkillID = CalTargetSkillID(srcInfo, targetInfo);
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
        ListItem_SkillInventorySlot target;
        int srcSlotID;
        int targetSkillInfoID;

        // Slot is 0-based, so a skill in Slot 0 is addressed as equipped slot 1 below.
        srcSlotID = mSkillInfo.Slot;

        if (surface != null)
        {
            target = surface.transform.parent.GetComponent<ListItem_SkillInventorySlot>();
            if (target)
            {
                if (target.SkillInfo == null)
                {
                    // Move to an empty slot: OUTPUT mode clears the source and then equips the
                    // target; other modes send both assignments in one request.
                    if (PLAYER.SkillInventoryMode == eSKILL_INVENTORY_MODE.OUTPUT)
                    {
                        PLAYER.Request_SkillInventoryEquipSkill(srcSlotID+1, PLAYER.GetEmptySkillID(), -1, 1000);
                        PLAYER.Request_SkillInventoryEquipSkill(target.EquippedSlotID, mSkillInfo.skillID, -1, 1000);
                    }
                    else
                    {
                        PLAYER.Request_SkillInventoryEquipSkill(srcSlotID + 1, PLAYER.GetEmptySkillID(), target.EquippedSlotID, mSkillInfo.skillID);
                    }
                    SOUND.PlaySound("Sound/system/pickup");
                    // Turned on after a move or swap but not after an unequip.
                    UI.Wait(true);
                }
                else
                {
                    // Both ids are read into locals before any request, so the swap uses the
                    // values from before the drop.
                    targetSkillInfoID = mSkillInfo.Info.ID;
                    int target2SkillInfoID = target.SkillInfo.skillID;
                    if (PLAYER.SkillInventoryMode == eSKILL_INVENTORY_MODE.OUTPUT)
                    {
                        // Swap in OUTPUT mode: both slots are cleared first, and then each one
                        // gets the other's skill.
                        PLAYER.Request_SkillInventoryEquipSkill(srcSlotID + 1, PLAYER.GetEmptySkillID(), -1, 1000);
                        PLAYER.Request_SkillInventoryEquipSkill(target.EquippedSlotID, PLAYER.GetEmptySkillID(), -1, 1000);
                        PLAYER.Request_SkillInventoryEquipSkill(srcSlotID + 1, target2SkillInfoID, -1, 1000);
                        PLAYER.Request_SkillInventoryEquipSkill(target.EquippedSlotID, targetSkillInfoID,-1, 1000);
                    }
                    else
                    {
                        PLAYER.Request_SkillInventoryEquipSkill(srcSlotID + 1, target2SkillInfoID, target.EquippedSlotID, targetSkillInfoID);
                    }
                    SOUND.PlaySound("Sound/system/pickup");
                    UI.Wait(true);
                }
            }
            else
            {
                // Dropping on a surface that isn't a slot unequips the source slot.
                PLAYER.Request_SkillInventoryEquipSkill(srcSlotID + 1, PLAYER.GetEmptySkillID(), -1, 1000);
                SOUND.PlaySound("Sound/system/pickup");
                if( DragDropSkillSlot.GuideDoneList.Done != null )
                    DragDropSkillSlot.GuideDoneList.Done();
            }
        }

        // A null surface changes nothing; the clone is still destroyed.
        NGUITools.Destroy(gameObject);
    }
}
