/*
 * Shows a compact detail popup for a card. Init stores the card, the placement mode, whether the
 * get-way button appears and the panel to hand on, and records Bg's base height. OnOpen fills the
 * labels and icons, stacks Line2 and Detail under SpecialDes, and grows Bg to fit the text. While
 * the popup is shown, any left click that is not on a child of btns closes it, and Close restores
 * Bg to the recorded height so the next open grows from the same base.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Share;
using UnityEngine;

public class Panel_ItemSimpleDetail : IPanel
{
    public enum Mode
    {
        Up,
        Down,
        Center
    }
    /// <summary>
    /// Label and sprite lookups keyed by element name, filled in OnAwake; every later access
    /// assumes those names exist.
    /// </summary>
    private Dictionary<string, UILabel> mLabels;

    private Dictionary<string, UISprite> mSprites;

    public Vector2 DownOffset = Vector2.zero;

    public Vector2 UpOffset = Vector2.zero;

    /// <summary>
    /// Bg height recorded in Init, before OnOpen adds the text heights; Close writes it back.
    /// </summary>
    private int originHeight;

    private Panel_ItemSimpleDetail.Mode mMode = Panel_ItemSimpleDetail.Mode.Down;

    private CardInfo mCardInfo;

    private UIGrid mBtns;

    private bool mEnableMaterial;

	private IPanel mPrevPanel;

    /// <summary>
    /// Must run after OnAwake, because it reads mSprites, and before OnOpen, which uses the card
    /// and mode stored here.
    /// </summary>
    public void Init(CardInfo card, Panel_ItemSimpleDetail.Mode mode, bool showGetMaterial = false , IPanel prevPanel = null)
    {
        this.mMode = mode;
        this.mCardInfo = card;
        this.originHeight = this.mSprites["Bg"].height;
        this.mEnableMaterial = showGetMaterial;
		this.mPrevPanel = prevPanel;
    }

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_ItemSimpleDetail>(this);
        this.mLabels = UI.GetUIElement<UILabel>(base.transform);
        this.mSprites = UI.GetUIElement<UISprite>(base.transform);
        this.mBtns = base.transform.Find("btns").GetComponent<UIGrid>();
    }

    /// <summary>
    /// Down and Up take the inspector-set offsets; Center puts the panel at its parent's origin.
    /// </summary>
    private void SetPosOffset()
    {
        if (this.mMode == Panel_ItemSimpleDetail.Mode.Down)
        {
			base.transform.localPosition = DownOffset;
        }
		else if (this.mMode == Panel_ItemSimpleDetail.Mode.Up)
        {
			base.transform.localPosition = UpOffset;
        }
		else if (this.mMode == Panel_ItemSimpleDetail.Mode.Center)
        {
			base.transform.localPosition = Vector3.zero;
        }
    }

    protected override void OnOpen()
    {
        this.SetPosOffset();
        this.mLabels["Name"].text = this.mCardInfo.Name;
        this.mLabels["Type"].text = this.mCardInfo.TypeName;
        this.mLabels["Level"].text = "Lv" + this.mCardInfo.levelLimit;
        this.mLabels["SpecialDes"].text = this.mCardInfo.SpecDescribe;
        this.mLabels["Detail"].text = this.mCardInfo.ItemDescription;
        UI.UpdateItemIconSprite(this.mSprites["Icon"], this.mCardInfo.AtlasName, this.mCardInfo.IconName);
        string qualityTipTitle = COLOR_CARD.GetQualityTipTitle(this.mCardInfo.Quality, this.mCardInfo.IsJewel);
        this.mSprites["tiptitle"].spriteName = qualityTipTitle;
        this.UpdateBg(this.mCardInfo);
        Vector3 localPosition = this.mLabels["Detail"].transform.localPosition;
        // Example: SpecialDes at y 0 with height 40 and a Line2 height of 2 puts Detail at y -57,
        // which is 15 below Line2 at y -42.
        localPosition.y = this.mLabels["SpecialDes"].transform.localPosition.y - (float)this.mLabels["SpecialDes"].height - (float)this.mSprites["Line2"].height - 15f;
        this.mLabels["Detail"].transform.localPosition = localPosition;
        localPosition = this.mSprites["Line2"].transform.localPosition;
        localPosition.y = this.mLabels["SpecialDes"].transform.localPosition.y - (float)this.mLabels["SpecialDes"].height - (float)this.mSprites["Line2"].height;
        this.mSprites["Line2"].transform.localPosition = localPosition;
        // Adds to the current height rather than setting it, so Close must reset it before the
        // panel is opened again or Bg keeps growing.
        this.mSprites["Bg"].height += this.mLabels["Detail"].height + this.mLabels["SpecialDes"].height + 55;
        if (this.mEnableMaterial)
        {
            this.mSprites["GetWay"].gameObject.SetActive(true);
            UIEventListener.Get(this.mSprites["GetWay"].gameObject).onClick = new UIEventListener.VoidDelegate(this.ClickGetWay);
        }
        else
        {
            this.mSprites["GetWay"].gameObject.SetActive(false);
            // Clearing the handler drops a callback left from an earlier open that had the button
            // enabled.
            UIEventListener.Get(this.mSprites["GetWay"].gameObject).onClick = null;
        }
        // Re-lays out btns after GetWay's visibility may have changed.
        this.mBtns.Reposition();
    }

    private void Close()
    {
        this.mSprites["Bg"].height = this.originHeight;
        this.SetVisible(false, false);
    }

		/// <summary>
		/// Hands the stored previous panel to the material panel, fills it from the card's drop
		/// info and shows it, then closes this popup.
		/// </summary>
		private void ClickGetWay( GameObject go )
		{
			Panel_GetMaterialNew prevPack = UI.GetPanel<Panel_GetMaterialNew>();
			prevPack.prevPanel = this.mPrevPanel;
			prevPack.Init( this.mCardInfo.dropInfo );
			prevPack.SetVisible( true, false );
			
			Close();
		}

    private void UpdateBg(CardInfo info)
    {
        if (info == null)
        {
            this.mSprites["IconBg"].spriteName = "white";
            return;
        }
        PLAYER.UpdateItemEdge(this.mSprites["IconBg"], info);
    }

    protected override void OnUpdate()
    {
        // Any left press while the pointer is not over a btns child closes the popup, so presses
        // on the buttons are left to their own handlers.
        if (this.HoveredBtns() && Input.GetMouseButtonDown(0))
        {
            this.Close();
        }
    }

    /// <summary>
    /// Returns false as soon as one direct child of btns is UICamera's hovered object, and true
    /// otherwise, including when btns has no children.
    /// </summary>
    private bool HoveredBtns()
    {
        Transform transform = this.mBtns.transform;
        IEnumerator enumerator = transform.GetEnumerator();
        {
            while (enumerator.MoveNext())
            {
                Transform transform2 = (Transform)enumerator.Current;
                if (transform2.gameObject == UICamera.hoveredObject)
                {
                    return false;
                }
            }
        }
        return true;
    }
}
