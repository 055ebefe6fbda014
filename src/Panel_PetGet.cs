/*
 * Shows what a player needs to obtain one pet: a level requirement, up to three material slots, a
 * virtue progress bar, a gold cost and a 3D preview model. Init must run once first, caching named
 * labels and sprites, the slider, the preview root, the click handlers and the prefab's enabled
 * colors; Open then fills the view for one IPetInfo and subscribes to currency refreshes. The get
 * button is enabled only when the level, material and virtue checks all pass, and its click sends
 * a purchase request whose reply OnPetBuy handles. The material and virtue buttons slide this
 * panel left and open Panel_GetMaterial beside it.
 */
using Share;
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol.ZC;
using static NET;
using UnityEngine;

public class Panel_PetGet : MonoBehaviour
{
    /// <summary>
    /// Its Depth is the reference for layering Panel_GetMaterial just below or above this panel and
    /// Panel_BuyCoin two levels above it.
    /// </summary>
    private Panel_PetTreeChildren parentPanel;

    /// <summary>
    /// Keyed by element name as returned by UI.GetUIElement, so keys such as "Mat1Count" or
    /// "GetPet" must exist in the prefab or the lookup throws.
    /// </summary>
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    private UISlider virtueSlider;

    private GameObject petObj;
    private Transform previewRoot;
    private Transform matGroup;
    private IPetInfo myPetInfo;
    private Color matDisColor = new Color(0.58f, 0.55f, 0.51f);
    /// <summary>
    /// These enabled colors are copied from the prefab in Init, so the Refresh methods must not run
    /// before Init.
    /// </summary>
    private Color matEnaColor;
    private Color virtueEnaColor;
    private Color coinEnaColor;

    public void Open(IPetInfo petInfo,Vector3 pos)
    {
        gameObject.SetActive(true);
        myPetInfo = petInfo;
        mLabels["PetName"].text = myPetInfo.Name;
        mLabels["PetLevel"].text = "-" + myPetInfo.Quality + TEXT.LABEL("Stage") + "-";
        mLabels["LevelValue"].text = TEXT.LABEL("PetReqLevel") + myPetInfo.LevelLimit + TEXT.LABEL("Lv");

        // The requirement text is visible only while the player is below the level limit;
        // RefreshMaterial reads this alpha, so it has to be set before RefreshMaterial runs.
        mLabels["LevelValue"].alpha = PLAYER.CurrentActorInfo.level < myPetInfo.LevelLimit ? 1 : 0;

        RefreshMaterial();
        RefreshVirtue();
        RefreshCoin();
        RefreshGetBtn();

        // The "Pet" table row for this type supplies both the SPDRatio bonus and the name used to
        // build the preview model.
        var controlData = DataListManager.inst.GetData("Pet", petInfo.Type_id);
        mLabels["ExtraDamageValue"].text = TEXT.LABEL("PetExtraDamage") + "+" + controlData.GetInt("SPDRatio") + "%";

        // 刷新显示模型
        DestroyImmediate(petObj);
        // The previous model is destroyed first so that reopening for another pet does not leave
        // two models under previewRoot.
        petObj = ZooUtil.MakePreviewPet(controlData.Name, previewRoot, true);
        petObj.transform.localPosition = new Vector3(0, -66.1f);
        petObj.transform.localScale = Vector3.one * 240;
        // The rotation goes on the model's parent, not on the model itself.
        petObj.transform.parent.localRotation = Quaternion.Euler(0, -145, 0);

        // This is the centered resting position; the material shortcuts tween to (-192, 0, -350)
        // and matPanel_OnClose tweens back here.
        transform.localPosition = Vector3.forward * -350;

        PLAYER.RefreshCurrenciesTask += OnRefreshCurrencies;

        // Kept for PlayGetEff, which places the success effect here after a purchase.
        EffPos = pos;
    }

    private void OnRefreshCurrencies()
    {
        RefreshVirtue();
        RefreshCoin();
        RefreshGetBtn();

        UI.GetPanel<Panel_Mount>().UpdatePetTree();
    }

    public void RefreshMaterial()
    {
        if (null == myPetInfo)
        {
            return;
        }
        // i is declared outside the loop so the second loop hides only the slots left over; with
        // two materials, Mat1 and Mat2 are filled and Mat3 is hidden. The prefab has three slots,
        // so the list is expected to hold at most three.
        int i = 0;
        for (; i < myPetInfo.GetMaterailList().Count; i++)
        {
            INeedMaterial needMat = myPetInfo.GetMaterailList()[i];
            UI.UpdateItemIconSprite(mSprites["Mat" + (i + 1)], needMat.Material.AtlasName, needMat.Material.IconName);
            if (needMat.CurrentCount < needMat.NeedCount)
            {
                mLabels["Mat" + (i + 1) + "Count"].color = matDisColor;
            }
            else
            {
                mLabels["Mat" + (i + 1) + "Count"].color = matEnaColor;
            }
            // Material names are shown only when the level requirement text is hidden, that is
            // when the player's level already meets the limit.
            if (mLabels["LevelValue"].alpha == 0)
            {
                mLabels["Mat" + (i + 1) + "Name"].text = needMat.Material.CNName;
            }
            else
            {
                mLabels["Mat" + (i + 1) + "Name"].text = string.Empty;
            }

            // Shows held against needed, for example "3/5".
            mLabels["Mat" + (i + 1) + "Count"].text = needMat.CurrentCount + "/" + needMat.NeedCount;

            CardInfo cardInfo = (CardInfo)needMat.Material;
            mSprites["Mat" + (i + 1)].gameObject.SetActive(true);
        }

        for (int j = i; j < 3; j++)
        {
            mSprites["Mat" + (j + 1)].gameObject.SetActive(false);
        }
    }

    public void RefreshVirtue()
    {
        if (null == myPetInfo)
        {
            return;
        }
        mLabels["Virtue"].text = TEXT.LABEL("Virtue");
        // Key is treated as the current virtue and Value as the required amount, as
        // VirtueCondition compares them.
        KeyValuePair<int, int> virtV = myPetInfo.GetVirtueValue();
        mLabels["VirtueValue"].text = virtV.Key + " / " + virtV.Value;
        float value = 0;
        // A Key of 0 gives an empty bar even when Value is 0, a Value of 0 with a nonzero Key
        // gives a full bar without dividing, and otherwise 30 / 120 gives 0.25.
        if (virtV.Key == 0)
        {
            value = 0;
        }
        else if(virtV.Value == 0)
        {
            value = 1;
        }
        else
        {
            value = (float)virtV.Key / virtV.Value;
        }
        virtueSlider.value =value;
    }

    public void RefreshCoin()
    {
        if (null == myPetInfo)
        {
            return;
        }
        // Gold only changes this text and color; RefreshGetBtn does not check it, so a shortfall
        // surfaces as NOT_ENOUGH_GOLD in OnPetBuy.
        if (PLAYER.Currrencise[CurrenciesType.GOLD] >= myPetInfo.CoinNum)
        {
            mLabels["Coin"].text = TEXT.LABEL("GetPetCost") + ":" + myPetInfo.CoinNum;
            mLabels["Coin"].color = coinEnaColor;
        }
        else
        {
            mLabels["Coin"].text = TEXT.LABEL("NeedCost") + ":" + myPetInfo.CoinNum;
            mLabels["Coin"].color = COLOR.LightRedColor;
        }
    }

    public void RefreshGetBtn()
    {
        // Toggling the collider as well as the sprite means the gray button receives no clicks at
        // all.
        if (LevelCondition() && MaterialCondition() && VirtueCondition())
        {
            mSprites["GetPet"].spriteName = "Btn_Green";
            mSprites["GetPet"].transform.collider.enabled = true;
            mLabels["GetPet"].effectColor = COLOR.EffColor_Green;
        }
        else
        {
            mSprites["GetPet"].spriteName = "Btn_Gray";
            mSprites["GetPet"].transform.collider.enabled = false;
            mLabels["GetPet"].effectColor = COLOR.EffColor_Gray;
        }
    }

    private bool LevelCondition()
    {
        if (null == myPetInfo)
        {
            return false;
        }
        return PLAYER.CurrentActorInfo.level >= myPetInfo.LevelLimit;
    }

    private bool MaterialCondition()
    {
        if (null == myPetInfo)
        {
            return false;
        }
        // Stops at the first material that is short; an empty list counts as satisfied.
        bool result = true;
        for (int i = 0; i < myPetInfo.GetMaterailList().Count; i++)
        {
            INeedMaterial needMat = myPetInfo.GetMaterailList()[i];
            if (needMat.CurrentCount < needMat.NeedCount)
            {
                result = false;
                break;
            }
        }
        return result;
    }

    private bool VirtueCondition()
    {
        if (null == myPetInfo)
        {
            return false;
        }
        KeyValuePair<int, int> virtV = myPetInfo.GetVirtueValue();
        // Equal values pass, so 120 / 120 enables the button.
        return virtV.Key >= virtV.Value;
    }

    void Start()
    {
    }

    public void Init(Panel_PetTreeChildren parentPanel)
    {
        this.parentPanel = parentPanel;
        // The object is activated for the lookups because GetComponentInChildren skips inactive
        // objects by default, then hidden again until Open.
        gameObject.SetActive(true);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        virtueSlider = transform.GetComponentInChildren<UISlider>();
        gameObject.SetActive(false);

        previewRoot = transform.Find("left_bg/MainModel");
        matGroup = transform.Find("right_bg/MaterialGroup");

        UIEventListener.Get(mSprites["Mask"].gameObject).onClick = this.OnCloseBtnClick;
        UIEventListener.Get(mSprites["GetPet"].gameObject).onClick = this.OnGetPetBtnClick;
        UIEventListener.Get(mSprites["AddVirtue"].gameObject).onClick = this.OnAddVirtueBtnClick;
        // Every child of the material group gets the same handler, which tells the slots apart by
        // the last character of the child's name.
        foreach (Transform tf in matGroup)
        {
            UIEventListener.Get(tf.gameObject).onClick = this.OnMatIconClick;
        }

        matEnaColor = mLabels["Mat1Count"].color;
        virtueEnaColor = mLabels["Virtue"].color;
        coinEnaColor = mLabels["Coin"].color;
    }

    private void OnCloseBtnClick(GameObject go)
    {
        // Removes the subscription added in Open, destroys the preview model and hides any open
        // material panel.
        PLAYER.RefreshCurrenciesTask -= OnRefreshCurrencies;
        DestroyImmediate(petObj);
        gameObject.SetActive(false);
        UI.SetVisiblePanel<Panel_GetMaterial>(false);
    }

    private void OnMatIconClick(GameObject go)
    {
        // The last character of the clicked object's name is a 1-based slot number, so a name
        // ending in 2 gives list index 1.
        int index = int.Parse(go.name.Substring(go.name.Length - 1, 1)) - 1;
        INeedMaterial needMat = myPetInfo.GetMaterailList()[index];
        Panel_GetMaterial panel = UI.GetPanel<Panel_GetMaterial>();

        panel.Init(needMat.Material, CurrenciesType.none, 1);

        panel.SetVisible(true, false);
        panel.SetMaskEnable(false);
        // The material panel stays below this one while it slides in, and OnGetMatOpen raises it
        // above this panel once the tween finishes.
        panel.SetDepth(parentPanel.Depth - 1);
        panel.OnClose += this.matPanel_OnClose;

        // A different sound plays depending on whether the panel has already slid to the side
        // position.
        if (transform.localPosition != new Vector3(-192, 0, -350))
        {
            SOUND.PlaySound("Sound/system/skill_window_open");
        }
        else
        {
            SOUND.PlaySound(SOUND_PATH.BtnClick6);
        }

        TweenPosition tweenPosition = TweenPosition.Begin(gameObject, 0.2f, new Vector3(-192, 0, -350));
        tweenPosition.AddOnFinished(new EventDelegate.Callback(this.OnGetMatOpen));
        panel.LayoutFadePos(0.2f, new Vector3(317, 0, -400));
    }

    private void OnGetMatOpen()
    {
        Panel_GetMaterial panel = UI.GetPanel<Panel_GetMaterial>();
        panel.SetDepth(parentPanel.Depth + 1);
    }

    private void matPanel_OnClose()
    {
        Panel_GetMaterial panel = UI.GetPanel<Panel_GetMaterial>();
        panel.SetDepth(parentPanel.Depth - 1);

        // The material panel drops back below this one and this panel slides back to its centered
        // position.
        TweenPosition tweenPosition = TweenPosition.Begin(gameObject, 0.2f, Vector3.forward * -350);
    }

    private void OnAddVirtueBtnClick(GameObject go)
    {
        Panel_GetMaterial panel = UI.GetPanel<Panel_GetMaterial>();
        panel.Init(null, CurrenciesType.VirtueValue, 2);

        panel.SetVisible(true, false);
        panel.SetMaskEnable(false);
        panel.SetDepth(parentPanel.Depth - 1);
        panel.OnClose += this.matPanel_OnClose;

        if (transform.localPosition != new Vector3(-192, 0, -350))
        {
            SOUND.PlaySound("Sound/system/skill_window_open");
        }
        else
        {
            SOUND.PlaySound(SOUND_PATH.BtnClick6);
        }

        TweenPosition tweenPosition = TweenPosition.Begin(gameObject, 0.2f, new Vector3(-192, 0, -350));
        tweenPosition.AddOnFinished(new EventDelegate.Callback(this.OnGetMatOpen));
        panel.LayoutFadePos(0.2f, new Vector3(322, 0, -400));
    }

    private void OnGetPetBtnClick(GameObject go)
    {
        // The cast picks the response callback type, so the server's PetBuy reply is delivered to
        // OnPetBuy.
        myPetInfo.OpenPet((Callback_Request<PKS_ZC_PetBuy>)OnPetBuy);
    }

    private void MsgBoxCallback(bool isYes)
    {
        // Only reached from the not-enough-gold box, since that is the only box given this
        // callback; Yes opens Panel_BuyCoin above this panel.
        if (isYes)
        {
            Panel_BuyCoin panel = UI.GetPanel<Panel_BuyCoin>();
            panel.SetDepth(parentPanel.Depth + 2);
            panel.Init();
            panel.SetVisible(true, false);
            panel.transform.localPosition = Vector3.forward * -400;
        }
    }

    private void OnPetBuy(PKS_ZC_PetBuy msg)
    {
        // On success the material panel and preview model go away before the panel hides and the
        // effect plays, and Panel_Mount is told to play its own effect.
        if (msg.result == PKS_ZC_PetBuy.RESULT.SUCCESS)
        {
            CloseGetMatPanel();

            DestroyImmediate(petObj);
            gameObject.SetActive(false);
            PlayGetEff();
            UI.GetPanel<Panel_Mount>().setPlayEff(true);
        }
        else if (msg.result == PKS_ZC_PetBuy.RESULT.FAIL_UNKNOWN)
        {
            UI.MessageBox_YesNo(TEXT.LABEL("FAIL_UNKNOWN"), "MESSAGE_YES", "MESSAGE_NO");
        }
        else if (msg.result == PKS_ZC_PetBuy.RESULT.NOT_ENOUGH_GOLD)
        {
            UI.MessageBox_YesNo(TEXT.LABEL("NOT_ENOUGH_GOLD"), "MESSAGE_YES", "MESSAGE_NO", MsgBoxCallback);
        }
        else if (msg.result == PKS_ZC_PetBuy.RESULT.NOT_ENOUGH_MATERIAL)
        {
            UI.MessageBox_YesNo(TEXT.LABEL("NOT_ENOUGH_MATERIAL"), "MESSAGE_YES", "MESSAGE_NO");
        }
        else if (msg.result == PKS_ZC_PetBuy.RESULT.NOT_ENOUGH_ROLE_LV)
        {
            UI.MessageBox_YesNo(TEXT.LABEL("NOT_ENOUGH_ROLE_LV"), "MESSAGE_YES", "MESSAGE_NO");
        }
        else if (msg.result == PKS_ZC_PetBuy.RESULT.NOT_ENOUGH_VIRTUE)
        {
            UI.MessageBox_YesNo(TEXT.LABEL("NOT_ENOUGH_VIRTUE"), "MESSAGE_YES", "MESSAGE_NO");
        }
        // After any result, an open message box found by its hierarchy path is moved to the same z
        // offset used for Panel_BuyCoin.
        GameObject messageBoxGo = GameObject.Find("UI Root/Panel_MessageBox(Clone)");
        if (messageBoxGo)
        {
            messageBoxGo.transform.localPosition = Vector3.forward * -400;
        }
    }

    private void CloseGetMatPanel()
    {
        // Hides the material panel only if it has been created.
        if (UI.GetPanelExist<Panel_GetMaterial>())
        {
            UI.SetVisiblePanel<Panel_GetMaterial>(false);
        }
    }

    private Vector3 EffPos;
    private void PlayGetEff()
    {
        // The effect is placed at the position passed to Open and destroyed after 1.5 seconds,
        // while the pet tree refresh is delayed.
        GameObject effObj = Instantiate(Singleton<ResManager>.inst.ResLoad("Effect/UI/effect/UI_effect/chongwuhuode_Bomb", typeof(GameObject))) as GameObject;
        effObj.transform.position = EffPos;
        Destroy(effObj, 1.5f);
        UI.GetPanel<Panel_Mount>().UpdatePetTree_delay();
    }
}
