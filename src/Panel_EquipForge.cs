/*
 * Forge popup built from four CardInfo entries: index 0 is the item being forged, whose
 * Evolution_Price is the gold cost, and entries 1 to 3 are materials compared by CurrentCount
 * against ForgeNeedCnt. Init places an item view in each of four slots, colours the material
 * counts and shows the cost. It enables the forge button only when every material suffices, and
 * subscribes UpdateCoin so the cost colour follows gold changes. A forge click checks gold,
 * offering a coin purchase when short, then sends the forge request. On success an effect plays,
 * then OnCloseClick unsubscribes, destroys the created item views and hides the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Share;
using Message.Server.Game.Protocol.ZC;

/// <summary>
/// 打造界面
/// </summary>
public class Panel_EquipForge : IPanel
{
    Dictionary<string , UILabel> mLabels;
    Dictionary<string , UISprite> mSprites;

    List<CardInfo> cardList;
    Transform aboveSlot;
    Transform btm1Slot;
    Transform btm2Slot;
    Transform btm3Slot;

    // 包裹不足
    bool isPackFull;

    public Panel_EquipForge()
    { ;}

    /// <summary>
    /// cardList must hold at least four entries; indexes 0 to 3 are read directly.
    /// </summary>
    public void Init(List<CardInfo> cardList)
    {
        // Removing before adding keeps exactly one subscription when Init runs repeatedly.
        PLAYER.RefreshCurrenciesTask -= UpdateCoin;
        PLAYER.RefreshCurrenciesTask += UpdateCoin;
        this.cardList = cardList;

        // These views are parented under "Cards", which is where OnCloseClick finds and destroys
        // them.
        ListItem_ItemNew item = UI.CreateListItem<ListItem_ItemNew>(aboveSlot, Vector3.zero);
        item.inPackage = false;
        item.Init(cardList[0], false, false, true);
        item = UI.CreateListItem<ListItem_ItemNew>(btm1Slot, Vector3.zero);
        item.inPackage = false;
        item.Init(cardList[1], false, false, true);
        item = UI.CreateListItem<ListItem_ItemNew>(btm2Slot, Vector3.zero);
        item.inPackage = false;
        item.Init(cardList[2], false, false, true);
        item = UI.CreateListItem<ListItem_ItemNew>(btm3Slot, Vector3.zero);
        item.inPackage = false;
        item.Init(cardList[3], false, false, true);

        // Only the owned count is coloured: red when short, green when enough, e.g. 2 of 5 shows a
        // red "2" followed by "/5".
        if (cardList[1].CurrentCount < cardList[1].ForgeNeedCnt)
        {
            mLabels["ItemNum1"].text = COLOR.NRed + cardList[1].CurrentCount
                + COLOR.NEnd + "/" + cardList[1].ForgeNeedCnt;
        }
        else
        {
            mLabels["ItemNum1"].text = COLOR.NGreen + cardList[1].CurrentCount
                + COLOR.NEnd + "/" + cardList[1].ForgeNeedCnt;
        }

        if (cardList[2].CurrentCount < cardList[2].ForgeNeedCnt)
        {
            mLabels["ItemNum2"].text = COLOR.NRed + cardList[2].CurrentCount
                + COLOR.NEnd + "/" + cardList[2].ForgeNeedCnt;
        }
        else
        {
            mLabels["ItemNum2"].text = COLOR.NGreen + cardList[2].CurrentCount
                + COLOR.NEnd + "/" + cardList[2].ForgeNeedCnt;
        }

        if (cardList[3].CurrentCount < cardList[3].ForgeNeedCnt)
        {
            mLabels["ItemNum3"].text = COLOR.NRed + cardList[3].CurrentCount
                + COLOR.NEnd + "/" + cardList[3].ForgeNeedCnt;
        }
        else
        {
            mLabels["ItemNum3"].text = COLOR.NGreen + cardList[3].CurrentCount
                + COLOR.NEnd + "/" + cardList[3].ForgeNeedCnt;
        }

        mLabels["ForgeCost"].text = TEXT.LABEL("ExpendGold") + cardList[0].Evolution_Price;
        UpdateCoin();

        // Turning off the collider, not just greying the sprite, is what blocks clicks on the
        // button.
        bool can = CanForge();
        mSprites["Forge"].spriteName = can ? "redBtn" : "grayBtn";
        mSprites["Forge"].collider.enabled = can;
        mLabels["Forge"].effectColor = can ? COLOR.EffColor_Red : COLOR.EffColor_Gray;
    }

    void UpdateCoin()
    {
        // Gold at or above the price shows the coin colour, otherwise pale red; it reads cardList,
        // so it is valid only after Init.
        mLabels["ForgeCost"].color =
          PLAYER.Currrencise[CurrenciesType.GOLD] >= cardList[0].Evolution_Price
          ? COLOR.Coin_GlodColor : COLOR.PaleRedColor;
    }

    /// <summary>
    /// Index 0 is skipped because it is the result, not a material; the first shortage returns
    /// false. A list with a single entry returns true.
    /// </summary>
    private bool CanForge()
    {
        for (int i = 0; i < cardList.Count; ++i)
        {
            if (i == 0)
            {
                continue;
            }

            CardInfo card = cardList[i];
            if (card.CurrentCount < card.ForgeNeedCnt)
            {
                return false;
            }
        }
        return true;
    }

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_EquipForge>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        aboveSlot = transform.Find("Cards/Above");
        btm1Slot = transform.Find("Cards/Bottom1");
        btm2Slot = transform.Find("Cards/Bottom2");
        btm3Slot = transform.Find("Cards/Bottom3");
        // trigger close
        UIEventListener.Get(mSprites["Mask"].gameObject).onClick = OnCloseClick;
        UIEventListener.Get(mSprites["Forge"].gameObject).onClick = OnForgeClick;
    }

    /// <summary>
    /// close
    /// </summary>
    private void OnCloseClick(GameObject go)
    {
        // Unsubscribing stops currency refreshes from reaching this panel after it closes.
        PLAYER.RefreshCurrenciesTask -= UpdateCoin;

        Transform tsf = transform.Find("Cards");
        ListItem_ItemNew[] items = tsf.GetComponentsInChildren<ListItem_ItemNew>();
        foreach (var item in items)
        {
            // Immediate destruction removes the views within this frame, so a later Init fills
            // empty slots.
            DestroyImmediate(item.gameObject);
        }

        SetVisible(false);
    }

    private void OnForgeClick(GameObject go)
    {
        //金币不足
        if (PLAYER.Currrencise[CurrenciesType.GOLD] < cardList[0].Evolution_Price)
        {
            // Short gold stops here before any request is sent; the message box result goes to
            // MsgBoxCallback.
            SOUND.PlaySound(SOUND_PATH.BtnClick6);
            UI.MessageBox_YesNo(TEXT.LABEL("NOT_ENOUGH_GOLD"), "MESSAGE_YES", "MESSAGE_NO", MsgBoxCallback);
            return;
        }

        //包裹不足
        if (!PLAYER.CheckPackageVolume(1))
        {
            isPackFull = true;
        }

        // The server answer arrives in OnForge.
        cardList[0].Forge(OnForge);
    }

    //金币不足回调
    void MsgBoxCallback(bool isYes)
    {
        if (isYes)
        {
            // The coin panel is drawn two depth levels above this one so it appears on top, and is
            // placed at z -400.
            SOUND.PlaySound(SOUND_PATH.BtnClick6);
            Panel_BuyCoin coinPanel = UI.GetPanel<Panel_BuyCoin>();
            coinPanel.SetDepth(GetComponent<UIPanel>().depth + 2);
            coinPanel.Init();
            coinPanel.SetVisible();
            coinPanel.transform.localPosition = Vector3.forward * -400f;
        }
    }

    /// <summary>
    /// Success runs the DoSuccess sequence and FAIL shows a floating message; any other result does
    /// nothing.
    /// </summary>
    private void OnForge(PKS_ZC_ITEM_FORGE pks)
    {
        if (pks.result == PKS_ZC_ITEM_FORGE.RESULT.SUCCESS)
        {
            StartCoroutine(DoSuccess());
            // success effect
        }
        else if (pks.result == PKS_ZC_ITEM_FORGE.RESULT.FAIL)
        {
            UI.FloatingBox(TEXT.MESSAGE("ForgeFail"), GetComponent<UIPanel>().depth + 2);
        }
    }

    /// <summary>
    /// do success ani 
    /// </summary>
    /// <returns></returns>
    private IEnumerator DoSuccess()
    {
        // Timeline: loop sound and effect start, the success sound follows at 0.6 s, the effect is
        // destroyed and the message appears at 1.5 s, and the panel closes at 2.1 s.
        PlayForgeEff();
        yield return new WaitForSeconds(1.5f);
        UI.FloatingBox(TEXT.MESSAGE("ForgeSuccess"), GetComponent<UIPanel>().depth + 2);
        yield return new WaitForSeconds(0.6f);
        OnCloseClick(null);
    }

    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// 播放打造特效
    /// </summary>
    void PlayForgeEff()
    {
        //播放打造背景音
        SOUND.PlaySound("Sound/system/forge_loop");

        //播放打造成功音
        StartCoroutine(SOUND.PlaySoundDelay("Sound/system/forge_sucess", 0.6f));
        GameObject eff = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_zhuangbeicailiaohechen_duocailiao", transform);
        Destroy(eff, 1.5f);

    }
}
