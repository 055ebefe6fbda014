/*
 * Shows one Christmas exchange recipe, in which three material items combine into a reward item.
 * Entry 0 of the card list is the reward and entries 1 to 3 are the materials, so at least four
 * entries are needed. Init builds an item icon in each slot and colours the required counts by
 * what the player owns. A click opens either the material-source panel or a quantity dialog, whose
 * answer is sent as a conversion. The Christmas panel refreshes when the server replies.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListItem_ChristmasExchange : MonoBehaviour
{
    Dictionary<string, UISprite> mSprites;
    Dictionary<string, UILabel> mLabels;

    List<Share.CardInfo> cardList;

    Transform finalSlot;
    Transform slot1;
    Transform slot2;
    Transform slot3;

    void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        finalSlot = transform.Find("Cards/FinalSlot");
        slot1 = transform.Find("Cards/Slot1");
        slot2 = transform.Find("Cards/Slot2");
        slot3 = transform.Find("Cards/Slot3");

        UIEventListener.Get(mSprites["Exchange"].gameObject).onClick = OnCombineClick;
    }
    
    public void Init(List<Share.CardInfo> cardList)
    {
        this.cardList = cardList;
        ListItem_ItemNew item = UI.CreateListItem<ListItem_ItemNew>(finalSlot);
        item.inPackage = false;
        // The reward slot is set up with ChristmasGiftMode and different Init flags from the three
        // material slots.
        item.Init(cardList[0], false, false, true);
        item.ChristmasGiftMode = true;

        item = UI.CreateListItem<ListItem_ItemNew>(slot1);
        item.inPackage = false;
        item.Init(cardList[1], false, true, true);

        item = UI.CreateListItem<ListItem_ItemNew>(slot2);
        item.inPackage = false;
        item.Init(cardList[2], false, true, true);

        item = UI.CreateListItem<ListItem_ItemNew>(slot3);
        item.inPackage = false;
        item.Init(cardList[3], false, true, true);

        mLabels["ItemNum"].text = cardList[0].giftCombineNeedCnt.ToString();

        if (PLAYER.GetItemNum(cardList[1].ID) < cardList[1].giftCombineNeedCnt)
        {
            // A required count is red when the player owns fewer than it and green otherwise.
            mLabels["ItemNum1"].text = COLOR.NRed + cardList[1].giftCombineNeedCnt.ToString() + COLOR.NEnd;
        }
        else
        {
            mLabels["ItemNum1"].text = COLOR.NGreen + cardList[1].giftCombineNeedCnt.ToString() + COLOR.NEnd;
        }

        if (PLAYER.GetItemNum(cardList[2].ID) < cardList[2].giftCombineNeedCnt)
        {
            mLabels["ItemNum2"].text = COLOR.NRed + cardList[2].giftCombineNeedCnt.ToString() + COLOR.NEnd;
        }
        else
        {
            mLabels["ItemNum2"].text = COLOR.NGreen + cardList[2].giftCombineNeedCnt.ToString() + COLOR.NEnd;
        }

        if (PLAYER.GetItemNum(cardList[3].ID) < cardList[3].giftCombineNeedCnt)
        {
            mLabels["ItemNum3"].text = COLOR.NRed + cardList[3].giftCombineNeedCnt.ToString() + COLOR.NEnd;
        }
        else
        {
            mLabels["ItemNum3"].text = COLOR.NGreen + cardList[3].giftCombineNeedCnt.ToString() + COLOR.NEnd;
        }

        mLabels["FinalSlot"].text = cardList[0].Name;
        mLabels["FinalSlot"].color = COLOR_CARD.GetQualityColor(cardList[0].Quality);

        if(PLAYER.GetItemNum(cardList[1].ID) >= cardList[1].giftCombineNeedCnt
            && PLAYER.GetItemNum(cardList[2].ID) >= cardList[2].giftCombineNeedCnt
            && PLAYER.GetItemNum(cardList[3].ID) >= cardList[3].giftCombineNeedCnt)
        {
            // The red marker on the exchange button shows only when all three materials meet their
            // required counts.
            transform.Find("Sprite_Exchange/red").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("Sprite_Exchange/red").gameObject.SetActive(false);
        }

    }

    void OnCombineClick(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick1);
         int i;
        // Every entry after index 0 is checked. The first one the player lacks opens the source
        // panel for it, which returns to the Christmas panel, and no combine dialog opens.
        for (i = 1; i < cardList.Count; i++)
        {
            Share.CardInfo cardInfo = cardList[i];
            if (PLAYER.GetItemNum(cardInfo.ID) < cardInfo.giftCombineNeedCnt)
            {
                //点击该物品时转场到获取途径界面
                Panel_GetMaterialNew panel = UI.GetPanel<Panel_GetMaterialNew>();
                panel.prevPanel = UI.GetPanel<Panel_ChristmasActivity>();
                panel.Init(cardInfo.dropInfo);
                panel.SetVisible(true);
                return;
            }
        }
        Panel_CombineItem panelCombine = UI.GetPanel<Panel_CombineItem>();
        // The dialog is limited to the largest number of combines the owned materials allow.
        panelCombine.init(GetMaximumMaterialNum(), ConfirmCombineCallBack);
        panelCombine.SetVisible(true);
    }
    void ConfirmCombineCallBack(int num)
    {
        // The chosen quantity is converted into the reward item, entry 0.
        cardList[0].Convert(num, OnConvert);
    }

    int GetMaximumMaterialNum()
    {
        // Integer division gives whole combines per material, and the smallest count wins. For
        // example, owning 7 of 2, 10 of 5 and 4 of 1 gives 3, 2 and 4, so the result is 2. Every
        // giftCombineNeedCnt must be above zero, since integer division by zero throws.
        int num1 = PLAYER.GetItemNum(cardList[1].ID) / cardList[1].giftCombineNeedCnt;
        int num2 = PLAYER.GetItemNum(cardList[2].ID) / cardList[2].giftCombineNeedCnt;
        int num3 = PLAYER.GetItemNum(cardList[3].ID) / cardList[3].giftCombineNeedCnt;
        return System.Math.Min(num1, System.Math.Min(num2, num3));
    }

    void OnConvert(Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_CONVERSION msg)
    {
        Panel_ChristmasActivity panel = UI.GetPanel<Panel_ChristmasActivity>();
        // Refreshes the Christmas panel so the counts and markers match the new inventory.
        panel.Invalidate();
    }
}
