/*
 * Drags a skill icon by cloning it. On release it asks the server to rearrange skill slots based
 * on where the copy was dropped, then destroys the copy. The clone gets the original icon as
 * mBaseSkillIcon, which the release code reads, so release depends on a clone made by OnDragStart.
 */
using UnityEngine;
using System.Collections.Generic;
using Share;

public class UI_DragDropSkill : UIDragDropItem
{

    private ListItem_SkillIcon mSkillIcon;
    private ListItem_SkillIcon mBaseSkillIcon;
    private SkillInfo mSkillInfo;

    // Use this for initialization
    protected override void Start()
    {
        base.Start();
        mSkillIcon = this.GetComponent<ListItem_SkillIcon>();
    }

    private void OnDragStart()
    {
        if (!enabled || mTouchID != int.MinValue)
            return;

        // The copy keeps the original's position and rotation, and its empty and lock sprites are
        // hidden.
        GameObject clone = NGUITools.AddChild(transform.parent.gameObject, gameObject);

        clone.transform.localPosition = transform.localPosition;
        clone.transform.localRotation = transform.localRotation;

        Transform self = clone.transform.FindChild("Skill_Small");

        Dictionary<string, UISprite> sprite;
        Dictionary<string, UILabel> label;

        if (self != null)
        {
            sprite = UI.GetUIElement<UISprite>(self);
            label = UI.GetUIElement<UILabel>(self);

            sprite["empty"].enabled = false;
            sprite["lock"].enabled = false;
        }

        // The original icon is told its drag has started, while the touch is redirected to the
        // copy.
        mSkillIcon.OnDragDropStart();

        UICamera.currentTouch.pressed = clone;
        UICamera.currentTouch.dragged = clone;

        UI_DragDropSkill item = clone.GetComponent<UI_DragDropSkill>();
        item.Start();
        item.mSkillInfo = mSkillIcon.SkillInfo;
        item.mBaseSkillIcon = mSkillIcon;
        item.OnDragDropStart();
    }

    protected override void OnDragDropStart()
    {
        base.OnDragDropStart();
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
        if (surface != null)
        {
            ListItem_SkillIcon icon = surface.GetComponent<ListItem_SkillIcon>();

            if(icon)
            {
                // Dropping on another icon that is not on cooldown swaps the two. The dragged
                // skill goes to the target's slot, and the target's skill, or the empty skill ID
                // if that slot held none, goes to the dragged skill's slot. Slot IDs are sent plus
                // one, so slot 2 is requested as 3.
                if (!icon.IsOnCD)
                {
                    NET.GAME_REQ.Request_EquipSkillSlot(
                        icon.EquippedSlotID + 1,
                        mBaseSkillIcon.SkillInfo.skillID);

                    if (icon.SkillInfo == null)
                    {
                        NET.GAME_REQ.Request_EquipSkillSlot(
                            mBaseSkillIcon.EquippedSlotID + 1,
                            PLAYER.GetEmptySkillID());
                    }
                    else
                    {
                        NET.GAME_REQ.Request_EquipSkillSlot(
                            mBaseSkillIcon.EquippedSlotID + 1,
                            icon.SkillInfo.skillID);
                    }

                    // The wait state is shown after the two requests are sent.
                    UI.Wait(true);

                }
                else
                {
                    // A cooldown target changes no slot and only shows a message box, without the
                    // wait state.
                    UI.MessageBox("不能在CD时调换技能", null);
                }
            }
            else
            {
                // Dropping on something that is not a skill icon empties the original slot, and
                // the branch below does the same when surface is null.
                NET.GAME_REQ.Request_EquipSkillSlot(
                    mBaseSkillIcon.EquippedSlotID + 1,
                    PLAYER.GetEmptySkillID());

                UI.Wait(true);
            }
        }
        else
        {
            NET.GAME_REQ.Request_EquipSkillSlot(
                mBaseSkillIcon.EquippedSlotID + 1,
                PLAYER.GetEmptySkillID());

            UI.Wait(true);
        }

        // The copy is destroyed on every path, including the cooldown one.
        NGUITools.Destroy(gameObject);


    }


}
