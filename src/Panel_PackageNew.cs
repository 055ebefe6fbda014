/*
 * Lists the player's bag and handles its expansion and its item operations. OnAwake caches the
 * grid and the capacity label and wires the buttons. OnOpen shows the side panels and calls
 * Invalidate, whose OnInvalidate rebuilds one list item per card from PLAYER.cardDic and writes
 * the capacity. An expansion goes from a yes/no box through a diamond check to PLAYER.PackBuy,
 * whose reply reaches OnPackBuy and redraws the bag. Sell, Combine and Decompose pass a filtered
 * card list to Panel_ItemOperation.
 */
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;
using Share;
using UnityEngine;

/// <summary>
/// The bag: every item not worn, in the package order, with the used and total capacity and
/// the expansion of the bag (paid with expansion certificates, or diamonds for the missing ones).
/// </summary>
public class Panel_PackageNew : IPanel
{
    private Transform grid;
    private UILabel capacity;

    protected override void OnAwake()
    {
        // Registers this instance with UI under its own type.
        UI.AddPanel<Panel_PackageNew>(this);
        grid = transform.Find("ScrollView/Grid");
        capacity = transform.Find("Label_Capacity").GetComponent<UILabel>();
        UIEventListener.Get(transform.Find("Sprite_Close").gameObject).onClick = go => OnButtonClose();
        UIEventListener.Get(transform.Find("Sprite_Expand").gameObject).onClick = OnExpandClick;
        // The three operation buttons share one handler, which tells them apart by the end of the
        // clicked object's name.
        foreach (string name in new string[] { "Sprite_Sell", "Sprite_Combine", "Sprite_Decompose" })
            UIEventListener.Get(transform.Find(name).gameObject).onClick = OnOperationClick;
    }

    protected override void OnOpen()
    {
        UI.GetPanel<Panel_Resources>().SetVisible(true, false);
        UI.GetPanel<Panel_CharacterInfo>().SetVisible(true, false);
        Invalidate();
    }

    protected override void OnClose()
    {
        // Only the character info is hidden here; the resources panel shown in OnOpen is left as
        // it is.
        UI.GetPanel<Panel_CharacterInfo>().SetVisible(false, false);
    }

    protected override void OnInvalidate()
    {
        // DestroyImmediate lowers childCount at once; Destroy only acts at the end of the frame,
        // so this loop would never end and the old items would still be counted by Reposition.
        while (grid.childCount > 0)
            DestroyImmediate(grid.GetChild(0).gameObject);
        // PLAYER.InitPackage runs before cardDic is read, here and in OnOperationClick alike.
        PLAYER.InitPackage();
        foreach (List<CardInfo> list in PLAYER.cardDic.Values)
        {
            foreach (CardInfo card in list)
            {
                // Cards whose Type is 1 get no slot in the grid.
                if (card.Type == 1)
                    continue;
                ListItem_ItemNew item = UI.CreateListItem<ListItem_ItemNew>(grid, Vector3.zero);
                // inPackage is set before Init, so it is already in place while Init runs.
                item.inPackage = true;
                item.Init(card);
            }
        }
        // Reposition runs once, after every item exists, to lay them all out in one pass.
        grid.GetComponent<UIGrid>().Reposition();
        // The text shows used over maximum, for example "37/60".
        capacity.text = PLAYER.GetPackgeItemCnt() + "/" + PLAYER.PackCntMax;
        UI.GetPanel<Panel_CharacterInfo>().Invalidate();
    }

    private void OnExpandClick(GameObject go)
    {
        // When no more expansion can be bought, only a floating message is shown and no question
        // is asked.
        if (!PLAYER.CanBuyPack)
        {
            UI.FloatingBox(TEXT.MESSAGE("PackMax"));
            return;
        }
        // The format fills its placeholders with the certificates needed, the certificates held
        // and the diamonds; Mathf.Max turns a NeedDiamond of -2 into 0 on screen.
        string text = string.Format(TEXT.MESSAGE("PackBuyAsk"), PLAYER.PackNeedCert, PLAYER.PackCertCnt, Mathf.Max(0, PLAYER.NeedDiamond));
        UI.MessageBox_YesNo(text, "MESSAGE_YES", "MESSAGE_NO", OnExpandAnswer);
    }

    private void OnExpandAnswer(bool isYes)
    {
        if (!isYes)
            return;
        // The diamond check only applies when diamonds are needed: needing 50 with 30 held opens
        // the pay box and sends nothing, while needing 0 goes straight to the request.
        if (PLAYER.NeedDiamond > 0 && PLAYER.Currrencise[CurrenciesType.Diamond] < PLAYER.NeedDiamond)
        {
            UI.MessageBox_YesNo(TEXT.MESSAGE("NOTENOUGH_DIAMOND"), "MESSAGE_PAY", "MESSAGE_NO", new MessageCallback_YesNo(UI.PayBoxCallBack), "UI_Overstory");
            return;
        }
        UI.Wait();
        PLAYER.PackBuy(OnPackBuy);
    }

    public void OnPackBuy(PKS_ZC_ADD_INVENTORY_COUNT msg)
    {
        // Only a successful reply shows the trade box and redraws; any other result changes
        // nothing here.
        if (msg.Result == PKS_ZC_ADD_INVENTORY_COUNT.RESULT.SUCCESS)
        {
            UI.TradeCompleteBox(TRADE_TYPE.BuySuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.BuySuccess);
            Invalidate();
        }
    }

    /// <summary>Sell, Combine and Decompose open the item operation panel on the items that allow it.</summary>
    private void OnOperationClick(GameObject go)
    {
        // A name ending in "Sell" gives Sell, one ending in "Combine" gives Combine, and any other
        // name gives Decompose.
        Panel_ItemOperation.OptType type = go.name.EndsWith("Sell") ? Panel_ItemOperation.OptType.Sell
            : go.name.EndsWith("Combine") ? Panel_ItemOperation.OptType.Combine : Panel_ItemOperation.OptType.Decompose;
        PLAYER.InitPackage();
        List<CardInfo> list = type == Panel_ItemOperation.OptType.Sell ? PLAYER.SellList()
            : type == Panel_ItemOperation.OptType.Combine ? PLAYER.ComposableList() : PLAYER.DecomposableList();
        Panel_ItemOperation panel = UI.GetPanel<Panel_ItemOperation>();
        // Init runs before SetVisible, so the operation panel already has its type and list when
        // it shows.
        panel.Init(type, list);
        panel.SetVisible(true);
    }

    /// <summary>Puts on a worn item from the bag and redraws the bag once the server agrees.</summary>
    public void PlayEquipAnim(CardInfo card)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick1);
        // The bag redraws for any reply, because the message is not inspected.
        card.Equip(msg => Invalidate());
    }
}
