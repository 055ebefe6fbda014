/*
 * Shows one reward or monster icon in a dungeon list and opens a detail panel when clicked.
 * Callers set the public Atlas, Icon, Num and flag fields, optionally call SetData and SetType,
 * and then call OnAvalidate. OnAvalidate styles the icon and frame for the ItemType and writes the
 * count. OnClick copies the same state into Panel_DungeonItemInfo and places that panel next to
 * this item. PlayItemAnimator is a coroutine that waits, plays a sound and starts a loaded
 * animator controller.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using DataProperty;
using System.Collections;

public class ListItem_DungeonItem : MonoBehaviour
{
    public enum ItemType
    {
        MONSTER,
        ITEM,
        PET,
    }
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    /// <summary>
    /// World-space offset added to this item's position when placing the info panel in OnClick.
    /// </summary>
    private Vector3 OffsetPos = new Vector3(0.15f, 0.4f, 0f);
    public string Atlas;
    public string Icon;
    public string Num = string.Empty;
    public bool isBoss = false;
    public bool isPiece = false;
    public Vector3 IconPos = new Vector3(0f, 0f, 0f);
    private DataProperty.Data mData;
    /// <summary>
    /// Defaults to MONSTER, the first enum value, so an item whose SetType is never called gets the
    /// monster styling in OnAvalidate.
    /// </summary>
    private ItemType mType;

    private void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
    }

    public void SetData(DataProperty.Data data)
    {
        mData = data;
    }

    public void SetType(ItemType type)
    {
        mType = type;
    }

    public void OnAvalidate(bool playAnim = false)
    {
        UI.UpdateItemIconSprite(mSprites["Icon"], Atlas, Icon);

        string num = string.Empty;
        // ITEM and PET build an info object from mData to choose the frame edge, so SetData must
        // come before OnAvalidate for those types.
        if (mType == ItemType.ITEM)
        {
            Share.CardInfo info = new Share.CardInfo(mData);

            PLAYER.UpdateItemEdge(mSprites["BG"], info);
            mSprites["BG"].depth = 5;
            mLabels["isBoss"].enabled = false;
        }
        else if (mType == ItemType.PET)
        {
            mSprites["Icon"].SetDimensions(110, 110);
            mSprites["BG"].SetDimensions(110, 110);
            Share.PetInfo info = new Share.PetInfo(mData);

            PLAYER.UpdateItemEdge(mSprites["BG"], info);
            mLabels["isBoss"].enabled = false;
        }
        else
        {
            // The monster branch lifts the icon 9 units, sizes it to 109 and replaces the frame
            // with the atlas's border sprite; the isBoss label is shown only in this branch.
            mSprites["Icon"].transform.localPosition = new Vector3(0f, 9f, 0f);
            UISpriteData spriteData = mSprites["Icon"].atlas.GetSprite(mSprites["Icon"].spriteName);
            mSprites["Icon"].SetDimensions(109, 109);
            UI.UpdateItemIconSprite(mSprites["BG"], Atlas, "border");
            if (isBoss)
            {
                mLabels["isBoss"].enabled = true;
            }
            else
            {
                mLabels["isBoss"].enabled = false;
            }
        }
        // The count is written only when Num is non-empty; otherwise the label keeps whatever text
        // it already had.
        if (Num != string.Empty)
        {
            mLabels["Num"].text = "x" + Num;
        }
        Animator anim = transform.GetComponent<Animator>();
        if (anim != null)
        {
            // playAnim only enables the animator; passing false never disables one that is already
            // running.
            if (playAnim)
            {
                anim.enabled = true;
            }
        }
    }

    private void OnClick()
    {
        Panel_DungeonItemInfo panel = UI.GetPanel<Panel_DungeonItemInfo>();
        panel.DataInfo = mData;
        panel.Type = mType;
        panel.Atlas = Atlas;
        panel.isBoss = isBoss;
        panel.isPiece = isPiece;
        panel.IconPos = IconPos;
        UIPanel iPanel = NGUITools.FindInParents<UIPanel>(this.gameObject);
        // The info panel's depth is two above the enclosing UIPanel, so it draws over the list
        // that holds this item.
        panel.SetDepth(iPanel.depth + 2);
        panel.Init();
        panel.SetVisible(true);

        panel.SetPos(transform.position + OffsetPos);
    }

    public IEnumerator PlayItemAnimator(float delaytime, string Controller)
    {
        yield return new WaitForSeconds(delaytime);
        SOUND.PlaySound("Sound/system/dun_complete1", false, null, 1f);
        Animator uiAnimator = this.GetComponent<Animator>();
        if (uiAnimator != null)
        {
            // The controller is loaded by path and assigned before the animator is enabled, so the
            // animator starts with that controller.
            uiAnimator.runtimeAnimatorController = Singleton<ResManager>.inst.ResLoad(Controller, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
            uiAnimator.enabled = true;
        }
    }
}
