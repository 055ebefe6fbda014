/*
 * Shows an item's unlock popup. Init fills in the card's name, type, level, descriptions, icon and
 * quality title, then moves the panel by a screen-constraint offset. Every frame, Update compares
 * the card's TotalUnlockTime with the refresh timer's sync time to show a countdown and to choose
 * between UseBtn and UseImm. UseBtn uses the item and hides the panel, while UseImm first checks
 * the diamond cost for the remaining time and opens a pay prompt when the player is short. OnUse
 * turns an item-use reply into a close plus package refresh or a level-limit message, and the two
 * message-box callbacks buy package space through PLAYER.PackBuy.
 */
using Message.Server.Game.Protocol.ZC;
using System;
using System.Collections.Generic;
using Share;
using UnityEngine;

public class Panel_ItemUnlock : IPanel
{
    private CardInfo mCardInfo;

    private UIRoot uiroot;

    private Dictionary<string, UILabel> mLabels;

    private Dictionary<string, UISprite> mSprites;

    /// <summary>
    /// Child panels found in OnAwake; Init resets their y and clip offsets on every show.
    /// </summary>
    private Transform panel1;
    private Transform panel2;
    /// <summary>
    /// Requires OnAwake to have run first, since it uses the label and sprite lookups and both
    /// child panels.
    /// </summary>
    public void Init(CardInfo card, Vector2 dir)
    {
        this.mCardInfo = card;
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        this.uiroot = NGUITools.FindInParents<UIRoot>(base.gameObject);
        // Fixed y values and zero clip offsets return both child panels to the same start on each
        // show, whatever an earlier show left.
        this.panel1.localPosition = new Vector2(this.panel1.localPosition.x, -193f);
        this.panel1.GetComponent<UIPanel>().clipOffset = new Vector2(0f, 0f);
        this.panel2.localPosition = new Vector2(this.panel2.localPosition.x, -299f);
        this.panel2.GetComponent<UIPanel>().clipOffset = new Vector2(0f, 0f);
        this.mLabels["Name"].text = this.mCardInfo.Name;
        this.mLabels["Type"].text = this.mCardInfo.TypeName;
        this.mLabels["Level"].text = "Lv" + this.mCardInfo.levelLimit;
        // Level text turns pale red only when the player is below the limit, e.g. player level 20
        // against limit 25; an equal or higher level shows white.
        if (PLAYER.CurrentActorInfo.level < this.mCardInfo.levelLimit)
        {
            this.mLabels["Level"].color = COLOR.PaleRedColor;
        }
        else
        {
            this.mLabels["Level"].color = Color.white;
        }
        this.mLabels["SpecialDes"].text = this.mCardInfo.SpecDescribe;
        this.mLabels["Detail"].text = this.mCardInfo.ItemDescription;
        UI.UpdateItemIconSprite(this.mSprites["Icon"], this.mCardInfo.AtlasName, this.mCardInfo.IconName);
        this.UpdateBg(this.mCardInfo);
        this.NameColor(this.mCardInfo);
        Vector3 localPosition = this.mLabels["Detail"].transform.localPosition;
        Vector2 bgSize = new Vector2((float)this.mSprites["Bg"].width, this.mSprites["Bg"].height);
        // The offset comes from dir, half the root's manualHeight and the Bg size, and is added to
        // the current local position rather than assigned, so the result depends on where the
        // panel sat before.
        Vector3 scrConstraintOffset = IPanel.GetScrConstraintOffset(dir, (float)this.uiroot.manualHeight * 0.5f, base.transform, bgSize);
        base.transform.localPosition += scrConstraintOffset;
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
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_ItemUnlock>(this);
        this.mLabels = UI.GetUIElement<UILabel>(base.transform);
        this.mSprites = UI.GetUIElement<UISprite>(base.transform);
        // Handlers are bound once here; clicking Mask closes the panel.
        UIEventListener.Get(this.mSprites["UseImm"].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnImmClick);
        UIEventListener.Get(this.mSprites["UseBtn"].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnUseClick);
        UIEventListener.Get(this.mSprites["Mask"].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnCloseClick);
        this.panel1 = base.transform.Find("Panel1");
        this.panel2 = base.transform.Find("Panel2");
    }

    private void OnCloseClick(GameObject obj)
    {
        this.Close();
    }

    private void OnUseClick(GameObject obj)
    {
        // Hides the panel at once without waiting for the use reply.
        this.mCardInfo.Use(1);
        this.SetVisible(false, false);
    }

    private void OnImmClick(GameObject obj)
    {
        DateTime syncTime = RefreshTimer.inst.GetSyncTime();
        DateTime totalUnlockTime = this.mCardInfo.TotalUnlockTime;
        // Remaining unlock time, which is negative once the unlock moment has passed.
        TimeSpan value = totalUnlockTime - syncTime;
        // The cost is priced from whole seconds, and the int cast truncates toward zero, so 90.7
        // seconds left is priced as 90.
        if (PLAYER.Currrencise[CurrenciesType.Diamond, null] < this.mCardInfo.GetUnlockCost((int)value.TotalSeconds))
        {
            UI.MessageBox_YesNo(TEXT.MESSAGE("NOTENOUGH_DIAMOND"), "MESSAGE_PAY", "MESSAGE_NO", new MessageCallback_YesNo(UI.PayBoxCallBack), "UI_Overstory");
            return;
        }
        // While time remains, the use is sent and the panel stays open; only when none remains
        // does it also hide.
        if (value.TotalSeconds > 0.0)
        {
            this.mCardInfo.Use(1);
            return;
        }
        this.mCardInfo.Use(1);
        this.SetVisible(false, false);
    }

    /// <summary>
    /// Confirming buys package space with Panel_PackageNew.OnPackBuy as the reply handler;
    /// declining does nothing.
    /// </summary>
    private void MsgBoxCallback(bool isYes)
    {
        if (isYes)
        {
            PLAYER.PackBuy(new NET.Callback_Request<PKS_ZC_ADD_INVENTORY_COUNT>(UI.GetPanel<Panel_PackageNew>().OnPackBuy));
        }
    }

    /// <summary>
    /// Like MsgBoxCallback, but it first compares diamonds with PLAYER.NeedDiamond and shows the
    /// pay prompt instead when the player is short.
    /// </summary>
    private void MsgBoxCallback1(bool isYes)
    {
        if (isYes)
        {
            if (PLAYER.Currrencise[CurrenciesType.Diamond, null] < PLAYER.NeedDiamond)
            {
                UI.MessageBox_YesNo(TEXT.MESSAGE("NOTENOUGH_DIAMOND"), "MESSAGE_PAY", "MESSAGE_NO", new MessageCallback_YesNo(UI.PayBoxCallBack), "UI_Overstory");
                return;
            }
            PLAYER.PackBuy(new NET.Callback_Request<PKS_ZC_ADD_INVENTORY_COUNT>(UI.GetPanel<Panel_PackageNew>().OnPackBuy));
        }
    }

    /// <summary>
    /// Success closes this panel and invalidates the package panel. A level-limit failure shows a
    /// floating message with the card's level limit, drawn two above this panel's depth. Every
    /// other result leaves the panel as it is.
    /// </summary>
    private void OnUse(PKS_ZC_ITEM_USE msg)
    {
        if (msg.Result == PKS_ZC_ITEM_USE.RESULT.SUCCESS)
        {
            this.Close();
            Panel_PackageNew panel = UI.GetPanel<Panel_PackageNew>();
            panel.Invalidate();
            return;
        }
        if (msg.Result == PKS_ZC_ITEM_USE.RESULT.FAILED_CANNOTUSETHIS)
        {
            return;
        }
        if (msg.Result == PKS_ZC_ITEM_USE.RESULT.FAILED_INVENTORYISFULL)
        {
            return;
        }
        if (msg.Result == PKS_ZC_ITEM_USE.RESULT.FAILED_LEVELLIMIT)
        {
            string content = string.Format(TEXT.MESSAGE("PackageItemUse"), this.mCardInfo.levelLimit);
            UI.FloatingBox(content, base.GetComponent<UIPanel>().depth + 2, Color.white, 400, "UI_Overstroy", "Sound/system/button_click_2");
            return;
        }
        if (msg.Result == PKS_ZC_ITEM_USE.RESULT.FAILED_NOTFOUND_ITEM)
        {
            return;
        }
        if (msg.Result == PKS_ZC_ITEM_USE.RESULT.FAILED_OTHERERROR)
        {
            return;
        }
    }

    private void NameColor(CardInfo info)
    {
        string qualityTipTitle = COLOR_CARD.GetQualityTipTitle(info.Quality, info.IsJewel);
        this.mSprites["tiptitle"].spriteName = qualityTipTitle;
    }

    private void Close()
    {
        this.SetVisible(false, false);
    }

    /// <summary>
    /// Runs every frame as Unity's Update and reads mCardInfo, so Init must have set the card
    /// before the panel is active. Days, Hours, Minutes and Seconds are TimeSpan components, not
    /// totals: 1 day 3h 20m 5s left gives 1, 3, 20 and 5.
    /// </summary>
    private void Update()
    {
        DateTime syncTime = RefreshTimer.inst.GetSyncTime();
        DateTime totalUnlockTime = this.mCardInfo.TotalUnlockTime;
        TimeSpan timeSpan = totalUnlockTime - syncTime;
        int days = timeSpan.Days;
        int hours = timeSpan.Hours;
        int minutes = timeSpan.Minutes;
        int seconds = timeSpan.Seconds;
        // Diamond-cost items switch to UseImm with a priced label while locked; other items keep
        // UseBtn visible but gray and unclickable until the unlock time.
        if (this.mCardInfo.NeedCostDiamond)
        {
            if (syncTime >= totalUnlockTime)
            {
                seconds = (minutes = (hours = 0));
                // SetActive is called only when the state actually differs.
                if (!this.mSprites["UseBtn"].gameObject.activeSelf)
                {
                    this.mSprites["UseBtn"].gameObject.SetActive(true);
                }
                if (this.mSprites["UseImm"].gameObject.activeSelf)
                {
                    this.mSprites["UseImm"].gameObject.SetActive(false);
                }
                this.mLabels["Time"].text = string.Empty;
                this.mSprites["UseBtn"].spriteName = "tip_btn_green";
                // Turning the collider back on undoes the disable set while the item was locked.
                this.mSprites["UseBtn"].collider.enabled = true;
                this.mLabels["Use"].effectColor = COLOR.EffColor_Green;
            }
            else
            {
                this.mSprites["UseImm"].gameObject.SetActive(true);
                this.mSprites["UseBtn"].gameObject.SetActive(false);
                this.mLabels["UseImm"].text = string.Format(TEXT.LABEL("ItemUnlockCost"), this.mCardInfo.GetUnlockCost((int)timeSpan.TotalSeconds));
                // With a day or more left, the label shows days, hours and minutes; with less, it
                // shows hours, minutes and seconds, e.g. 3h 20m 5s gives 3, 20, 5.
                if (days >= 1)
                {
                    this.mLabels["Time"].text = string.Format(TEXT.LABEL("ItemUnlockDayTime"), days, hours, minutes);
                }
                else
                {
                    this.mLabels["Time"].text = string.Format(TEXT.LABEL("ItemUnlockTime"), hours, minutes, seconds);
                }
            }
        }
        else
        {
            if (!this.mSprites["UseBtn"].gameObject.activeSelf)
            {
                this.mSprites["UseBtn"].gameObject.SetActive(true);
            }
            if (this.mSprites["UseImm"].gameObject.activeSelf)
            {
                this.mSprites["UseImm"].gameObject.SetActive(false);
            }
            if (syncTime >= totalUnlockTime)
            {
                seconds = (minutes = (hours = 0));
                this.mSprites["UseBtn"].spriteName = "tip_btn_green";
                this.mSprites["UseBtn"].collider.enabled = true;
                this.mLabels["Use"].effectColor = COLOR.EffColor_Green;
                this.mLabels["Time"].text = string.Empty;
            }
            else
            {
                this.mSprites["UseBtn"].spriteName = "btn_new_gray";
                // The disabled collider blocks clicks until syncTime reaches totalUnlockTime, when
                // the branch above turns it back on.
                this.mSprites["UseBtn"].collider.enabled = false;
                this.mLabels["Use"].effectColor = COLOR.EffColor_Gray;
                if (days >= 1)
                {
                    this.mLabels["Time"].text = string.Format(TEXT.LABEL("ItemUnlockDayTime"), days, hours, minutes);
                }
                else
                {
                    this.mLabels["Time"].text = string.Format(TEXT.LABEL("ItemUnlockTime"), hours, minutes, seconds);
                }
            }
        }
    }
}
