/*
 * Shows a quick-equip popup for one card at a time from PLAYER.fastList, starting at the index
 * given to Init. Init fills the icon, border and name, and sets the action button to equip
 * (equipment types) or use (other items), resizing the background to match. For CASH_EQUIP cards,
 * OnInvalidate starts a countdown that equips automatically when it runs out. Closing by button, a
 * successful equip or a use moves on to the next fastList entry, and only after the last one is
 * the list cleared and the panel hidden.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Share;
using Message.Server.Game.Protocol.ZC;

public class Panel_EquipFast : IPanel
{
    /// <summary>
    /// Filled in OnAwake by element name under this transform; keys such as "EquipName", "Equip",
    /// "Time", "Bg" and "Close" must exist or indexing throws.
    /// </summary>
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    CardInfo card = null;
    /// <summary>
    /// Only x and z are fixed here; OnOpen recomputes y on every open.
    /// </summary>
    Vector3 openPos = new Vector3(275f, -23f, 0);
    // 当前查看装备索引
    private int myIdx = 0;

    public Panel_EquipFast()
    { ;}

    /// <summary>
    /// index must be the card's position in PLAYER.fastList, because OnCloseClick advances from it.
    /// Init runs again for every next card, so each branch sets both layout and click handler and
    /// replaces the previous card's.
    /// </summary>
    public void Init(CardInfo card, int index)
    {
        this.card = card;
        myIdx = index;  // 当前查看装备索引
        UI.UpdateItemIconSprite(mSprites["Icon"]
            , card.AtlasName, card.IconName);

        UpdateBorder();
        mLabels["EquipName"].text = card.Name;
        mLabels["EquipName"].color = COLOR_CARD.GetQualityColor(card.Quality);

        // Long names are cut, e.g. a 25-character name becomes its first 20 characters plus "..",
        // 22 in all.
        if (card.Name.Length > 20)
        {
            mLabels["EquipName"].text = card.Name.Substring(0, 20) + "..";
        }
        // Equipment gets a 230 background, the close button at y 14 and a visible, empty Time
        // label for DoTimer to fill; other items get 205, y -11 and no Time label.
        if (card.Type == (int)Share.TableCode.Card.TYPE.EQUIP
            || card.Type == (int)Share.TableCode.Card.TYPE.CASH_EQUIP)
        {
            mLabels["Equip"].text = TEXT.LABEL("PackBtn1");
            UIEventListener.Get(mSprites["Equip"].gameObject).onClick = OnEquipClick;
            mSprites["Bg"].height = 230;

            Vector3 pos = mSprites["Close"].transform.localPosition;
            pos.y = 14;
            mSprites["Close"].transform.localPosition = pos;
            mLabels["Time"].enabled = true;
            mLabels["Time"].text = string.Empty;
        }
        else
        {
            mLabels["Equip"].text = TEXT.LABEL("PackBtn2");
            UIEventListener.Get(mSprites["Equip"].gameObject).onClick = OnUseClick;
            mSprites["Bg"].height = 205;

            Vector3 pos = mSprites["Close"].transform.localPosition;
            pos.y = -11;
            mSprites["Close"].transform.localPosition = pos;
            mLabels["Time"].enabled = false;
        }
    }

    /// <summary>
    /// use equipment
    /// </summary>
    private void OnEquipClick(GameObject go)
    {
        var panelEquip = card.Type == (int)Share.TableCode.Card.TYPE.EQUIP;
        // EQUIP cards always send the server equip request. CASH_EQUIP cards send it only when not
        // in idle mode and the package panel is hidden; otherwise the package panel plays the
        // equip animation and this panel advances at once.
        if (panelEquip || (!UI.CheckIdleMode() && !UI.IsPanelVisible<Panel_PackageNew>()))
        {
            card.Equip(OnEquip);
        }
        else
        {
            var panel = UI.GetPanel<Panel_PackageNew>();
            if (panel.gameObject.activeSelf == false)
            {
                SOUND.PlaySound(SOUND_PATH.BtnClick1);
                panel.SetVisible();
            }
            if (UI.IsPanelVisible<Panel_EquipOperation>())
            {
                UI.SetVisiblePanel<Panel_EquipOperation>(false);
            }

            panel.PlayEquipAnim(card);
            OnCloseClick(null);
        }
    }

    /// <summary>
    /// The wait indicator is released for every result, but only success advances to the next card.
    /// </summary>
    private void OnEquip(PKS_ZC_CARD_EQUIP msg)
    {
        UI.ReleaseWait();

        if (msg.result == PKS_ZC_CARD_EQUIP.RESULT.SUCCESS)
        {
            SOUND.PlaySound("Sound/system/pickup");
            OnCloseClick(null);
        }
        else if (msg.result == PKS_ZC_CARD_EQUIP.RESULT.FAILED_NOTFOUND_CARD)
        {
        }
        else if (msg.result == PKS_ZC_CARD_EQUIP.RESULT.FAILED_NOTENOUGH_COST)
        {
        }
    }

    private void OnUnequip(PKS_ZC_CARD_UNEQUIP msg)
    {
        if (msg.result == PKS_ZC_CARD_UNEQUIP.RESULT.SUCCESS)
        {
            card.Equip(OnEquip);
        }
        else if (msg.result == PKS_ZC_CARD_UNEQUIP.RESULT.FAILED_NOTFOUND_CARD)
        {
        }
    }

    /// <summary>
    /// A single item or one needing unlock is used once and the panel advances. A stack opens
    /// Panel_UseItem to pick an amount and advances only when that panel calls OnUseSuccess. With
    /// pileNum 0 and no unlock, nothing happens.
    /// </summary>
    private void OnUseClick(GameObject go)
    {
        if (card.pileNum == 1 || card.NeedUnlock)
        {
            // use directly
            card.Use(1);
            OnCloseClick(null);
        }
        else if (card.pileNum > 1)
        {
            SOUND.PlaySound(SOUND_PATH.BtnClick6);
            var panel = UI.GetPanel<Panel_UseItem>();
            panel.Item = card;
            panel.SetVisible();
            panel.OnUseSuccess = OnUseSuccess;
        }
    }

    private void OnUseSuccess()
    {
        OnCloseClick(null);
    }

    private void UpdateBorder()
    {
        // With no card the border falls back to the plain "white" sprite.
        if (card == null)
        {
            mSprites["Border"].spriteName = "white";
        }
        else
        {
            PLAYER.UpdateItemEdge(mSprites["Border"], card);
        }
    }

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_EquipFast>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        // The close handler is wired once here, while the action button handler is swapped per
        // card in Init.
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseClick;
    }

    protected override void OnOpen()
    {
        // e.g. a root bottom at y -360 puts the panel at y -23.
        openPos.y = GetBottom(UI.GetRootPanel()).y + 337f;
        transform.localPosition = openPos;

        Invalidate();
    }

    protected override void OnInvalidate()
    {
        if (card.Type == (int)Share.TableCode.Card.TYPE.CASH_EQUIP)
        {
            StartCoroutine(DoTimer());
        }
    }

    /// <summary>
    /// Polls every frame and updates the label once more than a second has passed. With EquipTime 3
    /// it shows 3, 2, 1, 0, then exits with cnt at -1 and equips, about four seconds later. A
    /// negative EquipTime equips at once.
    /// </summary>
    private IEnumerator DoTimer()
    {
        float lastTime = Time.time;
        int cnt = card.EquipTime;
        while (cnt >= 0)
        {
            if (Time.time - lastTime > 1f)
            {
                string text = string.Format(TEXT.MESSAGE("EquipFastTime"), cnt--);
                mLabels["Time"].text = text;

                lastTime = Time.time;
            }
            yield return new WaitForEndOfFrame();
        }

        // When the countdown ends, equips; the equip moves on to the next item itself (at once or
        // on its success).
        OnEquipClick(null);
    }

    /// <summary>
    /// go order to see the equipment one by one
    /// </summary>
    private void OnCloseClick(GameObject go)
    {
        // Stops the countdown so it cannot fire OnEquipClick for the card being left. e.g. with 3
        // entries and myIdx 1, index 2 is shown next; at index 2 the list is cleared instead.
        StopAllCoroutines();
        if (myIdx < PLAYER.fastList.Count - 1)
        {
            ++myIdx;
            Init(PLAYER.fastList[myIdx], myIdx);
            // Called directly because the panel stays open, so OnOpen will not run again to
            // restart the countdown.
            OnInvalidate();
        }
        else
        {
            PLAYER.fastList.Clear();
            SetVisible(false);
        }
    }
}
