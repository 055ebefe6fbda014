/*
 * Shows a preview of one shop item for its parent Panel_ShopChildren, then runs the purchase. Init
 * caches the elements and wires the buttons once; Open fills in the name, icon, price, level and
 * family limits, builds a character model wearing the item and subscribes to currency updates.
 * Buying goes through myGoods.Buy into OnBuySuccess, which branches on the server result. On
 * success it shows the pack-full warning when needed, then the success box, then closes the
 * parent. myGoods, characterObj and isPackFull carry state between these calls, and OnRefresh
 * re-colours the cost.
 */
using System.Collections;
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol.ZC;
using Share;
using UnityEngine;

public class Panel_ShopPreview : MonoBehaviour
{
    /// <summary>
    /// Seconds before the long description is written in; PrintDecDelay reads it on every Open.
    /// </summary>
    public float PrintDelay = 0.3f;

    private Panel_ShopChildren parentPanel;

    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    private GameObject characterObj;
    private Transform previewModel;

    private IGoods myGoods;

    private Vector3 localPos = new Vector3(0,-216,0);
    private float scaleFactor = 340;
    private int[] actorInfoAry = new int[10];
    private Color costColor = new Color(0.43f,0.85f,0.82f);
    private Transform scrollView;
    private bool isPackFull = false;

    private Ask<PKS_ZC_EXCHANGERESULTLIST> ask; 

    public void Init(Panel_ShopChildren parentPanel)
    {
        this.parentPanel = parentPanel;

        // The object is active only while the element dictionaries are collected, and stays hidden
        // until Open.
        gameObject.SetActive(true);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        gameObject.SetActive(false);
        previewModel = transform.Find("right/MainModel");
        scrollView = transform.Find("left/Info/Panel");

        UIEventListener.Get(mSprites["ClosePreview"].gameObject).onClick = OnCloseBtnClick;
        UIEventListener.Get(mSprites["Buy"].gameObject).onClick = OnBuyBtnClick;
    }

    public void Open(IGoods myGoods)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        this.myGoods = myGoods;
        this.gameObject.SetActive(true);

        mLabels["Title"].text = TEXT.LABEL("ShopPreview");

        mLabels["Name"].text = myGoods.Name;
        UI.UpdateItemIconSprite(mSprites["Icon"], myGoods.AtlasName, myGoods.IconName);
        mLabels["Detail"].text = string.Empty;

        // Detail was just cleared and is filled in after PrintDelay seconds.
        StartCoroutine(PrintDecDelay());

        // Resets the description scroll to the top on every Open.
        scrollView.localPosition = new Vector2(scrollView.localPosition.x,117);
        scrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0,0);
        mLabels["SpeDes"].text = myGoods.SpecDescribe;

        string iconStr = string.Empty;
        // Four currency types map to fixed sprite names in CoinAtlas; any other type uses its
        // numeric value as the sprite name.
        if(myGoods.CurrentCurrenciesType == (int)CurrenciesType.Materials)
        {
            iconStr = "14";
        }
        else if(myGoods.CurrentCurrenciesType == (int)CurrenciesType.Coin)
        {
            iconStr = "Coin";
        }
        else if(myGoods.CurrentCurrenciesType == (int)CurrenciesType.Diamond)
        {
            iconStr = "4";
        }
        else if (myGoods.CurrentCurrenciesType == (int)CurrenciesType.FriendShip)
        {
            iconStr = "53";
        }
        else
        {
            iconStr = myGoods.CurrentCurrenciesType.ToString();
        }
        UI.UpdateItemIconSprite(mSprites["Coin"], "CoinAtlas", iconStr);
        mLabels["Cost"].text = myGoods.Price.ToString();
        mLabels["Cost"].color = !myGoods.fullmoney
                                    ? COLOR.PaleRedColor 
                                    : COLOR.BeigeColor;

        mLabels["Buy"].text = TEXT.LABEL("ConfirmBuy");

        // A direct cast, so goods that are not a CardInfo throw InvalidCastException.
        CardInfo cardInfo = (CardInfo)myGoods;
        mLabels["Level"].text = cardInfo.levelLimit.ToString();
        mLabels["Level"].color = PLAYER.CurrentActorInfo.level < cardInfo.levelLimit
                                     ? COLOR.PaleRedColor
                                     : COLOR.BeigeColor;
        if(cardInfo.TypeForFrame == 3 && cardInfo.ItemType == 3)
        {
            mSprites["Border"].spriteName = "border1";
            mSprites["Edge"].spriteName = "edge_piece_bg";
        }
        else
        {
            mSprites["Border"].spriteName = "border2";
            mSprites["Edge"].spriteName = "edge_bg";
        }

        // Limit text appears only when the goods have a family limit (not -1), the player is in a
        // family (ID not -1) and that family's level is below the limit. For example, limit 5 and
        // family level 3 shows it. OnBuyBtnClick treats non-empty text as blocked.
        if(myGoods.FamilyLimitLevel != -1)
        {
            if(FamilyManager.Inst.RealTimeFamilyId != -1)
            {
                if(FamilyManager.Inst.RealTimeLevel < myGoods.FamilyLimitLevel)
                {
                    mLabels["Limit"].text = myGoods.LimitInfo;
                }
                else
                {
                    mLabels["Limit"].text = string.Empty;
                }
            }
            else
            {
                mLabels["Limit"].text = string.Empty;
            }
        }
        else
        {
            mLabels["Limit"].text = string.Empty;
        }

        // Starts from the player's current equipment, blanks the hat, weapon and back slots, then
        // writes the previewed item into its own slot.
        actorInfoAry = PLAYER.GetCharacterEquipInfo();
        actorInfoAry[(int)BODYPARTS.HAT] = actorInfoAry[(int)BODYPARTS.WEAPON] = actorInfoAry[(int)BODYPARTS.BACK] = 0;
        UpdateEuiqpInfo(actorInfoAry, cardInfo.type_id);

        characterObj = ZooUtil.MakePreviewCharacter(PLAYER.CurrentActorInfo.jobID,actorInfoAry,previewModel,true);
        characterObj.transform.localPosition = localPos;
        characterObj.transform.localScale = Vector3.one*scaleFactor;
        // The model's BoxCollider is removed immediately after it is built.
        DestroyImmediate(characterObj.GetComponent<BoxCollider>());

        // Removed and re-added so repeated Opens keep a single subscription.
        PLAYER.RefreshCurrenciesTask -= OnRefresh;
        PLAYER.RefreshCurrenciesTask += OnRefresh;
        PLAYER.RegisterCoinTask(CurrenciesType.FashionCoin, OnRefreshFashionCoin, gameObject.GetInstanceID());
    }
    IEnumerator PrintDecDelay()
    {
        yield return new WaitForSeconds(PrintDelay);
        mLabels["Detail"].text = myGoods.Describe;
    }

    private void OnRefreshFashionCoin(int before,int after)
    {
        // Unity's equality reports a destroyed component as null, so a late callback after
        // destruction exits here.
        if(this == null)
        {
            return;
        }
        if(gameObject == null || !gameObject.activeSelf)
        {
            return;
        }
        // Called by name, so renaming OnRefresh breaks this delayed call.
        Invoke("OnRefresh", 0.1f);
    }

    /// <summary>
    /// Looks up the card's ItemType and writes typeID into the matching body, back or head slot of
    /// the array in place; other item types leave it unchanged.
    /// </summary>
    private void UpdateEuiqpInfo(int[] infoArray, int typeID)
    {
        Data cardData = DataListManager.inst.GetData("Card", typeID);
        int itemType = cardData.GetInt("ItemType");
        if (itemType == (int)CARDTYPE.BODY)
        {
            infoArray[(int)BODYPARTS.BODY] = typeID;
        }
        else if (itemType == (int)CARDTYPE.BACK)
        {
            infoArray[(int)BODYPARTS.BACK] = typeID;
        }
        else if (itemType == (int)CARDTYPE.HEAD)
        {
            infoArray[(int)BODYPARTS.HEAD] = typeID;
        }
    }

    private void OnBuyBtnClick(GameObject go)
    {
        // The family-limit label set in Open also acts as the purchase block.
        if(mLabels["Limit"].text != string.Empty)
        {
            UI.FloatingBox(string.Format(TEXT.MESSAGE("BuyFamilyLimit"),myGoods.FamilyLimitLevel));
            return;
        }
        // A full pack doesn't stop the purchase; the flag only makes DoBuySuccess warn first.
        if(!PLAYER.CheckPackageVolume(1))
        {
            isPackFull = true;
        }
        myGoods.Buy(OnBuySuccess);
    }

    private void OnCloseBtnClick(GameObject go)
    {
        // Also called with a null argument from other methods; the model is destroyed before the
        // parent closes.
        DestroyImmediate(characterObj);
        parentPanel.Close();
    }

    private void PKSMsgBoxCallback(bool isYes)
    {
        if (isYes)
        {
            SOUND.PlaySound(SOUND_PATH.BtnClick6);
            UI.GetPanel<Panel_FashionBuy>().SetVisible(true);
        }
    }

    private void PKSMsgBoxCallback1(bool isYes)
    {
        if (isYes)
        {
            // Builds card info from the currency's type ID so the acquire panel can list where
            // that currency drops; closing the preview follows.
            CardInfo tmp = new CardInfo(0, myGoods.CurrentCurrenciesType);
            if (tmp != null)
            {
                Panel_GetMaterialNew getPanel = UI.GetPanel<Panel_GetMaterialNew>();
                getPanel.prevPanel = UI.GetPanel<Panel_ShopSystem>();
                getPanel.Init(tmp.dropInfo);
                getPanel.SetVisible(true);
                OnCloseBtnClick(null);
            }
        }
    }

    private void MessageBoxCallback(bool isYes)
    {
        if (isYes)
        {
            if (ask.CanBeTrue)
            {
                ask.callback(isYes, FashionBuySuccess);
            }
            else
            {

                UI.MessageBox_YesNo(
                                 TEXT.LABEL("BuyDiamond"), "MESSAGE_PAY", "MESSAGE_NO",
                                 UI.PayBoxCallBack,
                                 SOUND_PATH.BuyFaild);
            }
        }
    }

    private void FashionBuySuccess(PKS_ZC_EXCHANGERESULTLIST msg)
    {
        if(msg.values.Count > 0)
        {
            UI.TradeCompleteBox(TRADE_TYPE.BuySuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.BuySuccess);
            OnRefresh();
        }

    }

    /// <summary>
    /// Re-colours the cost using the current fullmoney state and asks the parent to refresh the
    /// shop list.
    /// </summary>
    private void OnRefresh()
    {
        mLabels["Cost"].color = !myGoods.fullmoney
                                    ? COLOR.PaleRedColor
                                    : COLOR.BeigeColor;

        parentPanel.RefreshShop();
    }

    private void OnBuySuccess(PKS_CC_CARD_BUY msg)
    {
        if (msg.result == PKS_CC_CARD_BUY.RESULT.SUCCESS)
        {
            OnRefresh();
            StartCoroutine(DoBuySuccess(msg));
        }
        else if (msg.result == PKS_CC_CARD_BUY.RESULT.FAILED_NOTENOUGH_GOLD)
        {
            // The shop whose ID is 14 sends the player to its coin drop sources instead of a
            // message box.
            if (Panel_ShopSystem.curShop.ID == 14)
            {
                Panel_GetMaterialNew getPanel = UI.GetPanel<Panel_GetMaterialNew>();
                getPanel.prevPanel = UI.GetPanel<Panel_ShopSystem>();
                getPanel.Init(Panel_ShopSystem.curShop.CoinDropInfo);
                getPanel.SetVisible(true);
                OnCloseBtnClick(null);
                return;
            }
            if(myGoods.CurrentCurrenciesType == (int)CurrenciesType.FashionCoin)
            {
                UI.MessageBox_YesNo(
                    TEXT.LABEL("FashionNotEnough"), "MESSAGE_YES", "MESSAGE_NO",
                    PKSMsgBoxCallback,
                    SOUND_PATH.BuyFaild
                    );
                // Each message box opened here is followed by DoMsgBoxTransform so it is placed
                // over this panel.
                StartCoroutine(DoMsgBoxTransform());             
            }
            else
            {
                // Names the currency through Coin.QueryCoinName, falling back to the card's
                // ItemName; if no card data exists the name stays empty.
                string localCurName = Coin.QueryCoinName(myGoods.CurrentCurrenciesType);
                if(string.Empty == localCurName)
                {
                    Data tmpCard = DataListManager.inst.GetData("Card",myGoods.CurrentCurrenciesType);
                    if(null != tmpCard)
                    {
                        localCurName = tmpCard.GetString("ItemName");
                    }
                }
                string localChinese = string.Format(TEXT.MESSAGE("CoinNotEnoughParam"),localCurName);
                UI.MessageBox_YesNo(
                    localChinese, "Get", "MESSAGE_NO",
                    PKSMsgBoxCallback1,
                    SOUND_PATH.BuyFaild
                    );
                StartCoroutine(DoMsgBoxTransform());
            }
        }
        else if (msg.result == PKS_CC_CARD_BUY.RESULT.FAILED_NOTFOUND_CARD)
        {
            UI.MessageBox(TEXT.LABEL("GoodsNotExist"));
            StartCoroutine(DoMsgBoxTransform());
        }
        else if(msg.result == PKS_CC_CARD_BUY.RESULT.FAILED_BUY_FULL)
        {
            UI.MessageBox(TEXT.MESSAGE("CardBuyFull"));
            StartCoroutine(DoMsgBoxTransform());
        }
    }

    private IEnumerator DoBuySuccess(PKS_CC_CARD_BUY msg)
    {
        // The pack-full notice shows one second before the success box, and the flag is reset so
        // the next purchase starts clean.
        if(isPackFull)
        {
            UI.FloatingBox(TEXT.MESSAGE("PackFullBuy"),GetComponent<UIPanel>().depth+2);
            isPackFull = false;
            yield return new WaitForSeconds(1);
        }
        
        UI.TradeCompleteBox
        (
            TRADE_TYPE.BuySuccess,
            parentPanel.GetComponent<UIPanel>().depth+3,
            COLOR.LightGreenColor,
            "img_01",
            SOUND_PATH.BuySuccess
        );

        DestroyImmediate(characterObj);
        parentPanel.Close();
    }

    private IEnumerator DoMsgBoxTransform()
    {
        GameObject msgGO = GameObject.Find("UI Root/Panel_MessageBox(Clone)");
        // Polls every frame until the message box clone is in the hierarchy, then brings it
        // forward (z -500) and sets its depth to 99; if the box never appears the loop keeps
        // running.
        while(!msgGO)
        {
            msgGO = GameObject.Find("UI Root/Panel_MessageBox(Clone)");
            yield return new WaitForEndOfFrame();
        }
        msgGO.transform.localPosition = new Vector3(
            msgGO.transform.localPosition.x,
            msgGO.transform.localPosition.y,
            -500);
        msgGO.GetComponent<UIPanel>().depth = 99;
    }
}
