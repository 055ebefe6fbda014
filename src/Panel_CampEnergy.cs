/*
 * Shows one camp totem's energy charging: its current properties, the gains of the next charge,
 * the materials it needs and up to four energy slots. Four tab toggles each load one of the
 * current camp's first four totems through Init and redraw with OnInvalidate; OnOpen selects the
 * tab set by the last Init. The charge button either sends the player to a source panel for the
 * first short material or asks the totem to charge. The charge reply plays an effect and redraws.
 * Closing clears the material grid and shows Panel_Camp again.
 */
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;
using DataProperty;
using UnityEngine;


public class Panel_CampEnergy : IPanel
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    Transform materialRoot;

    CampTotem campTotem;
    UIToggle[] togAry;
    int tabIndex;

    GameObject detailPanel;

    public Panel_CampEnergy() : base() { }
    /// <summary>
    /// Static, so every instance shares one guide callback; it fires when a charge request is sent.
    /// </summary>
    public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();
    /// <summary>
    /// Only stores state; nothing is drawn until OnInvalidate runs, as OnOpen and the tab handlers
    /// do.
    /// </summary>
    public void Init(CampTotem campTotem, int index)
    {
        tabIndex = index;
        this.campTotem = campTotem;
    }
    public void SetRed(int index, bool enable)
    {
        // The index is appended to "TabRedDot", so it must match the sprite names in the prefab.
        mSprites["TabRedDot"+index].enabled = enable;
    }

    public void ShowPage1()
    {
        // UIToggle.current is the toggle whose onChange fired. Its tab label is hidden while
        // selected and shown again once deselected, and only selection reloads and redraws the
        // totem.
        mLabels["Tab1"].enabled = !UIToggle.current.value;
        if (UIToggle.current.value)
        {
            Init(CampManager.CurCamp.totemList[0], 0);
            OnInvalidate();
        }
    }

    public void ShowPage2()
    {
        mLabels["Tab2"].enabled = !UIToggle.current.value;
        if (UIToggle.current.value)
        {
            Init(CampManager.CurCamp.totemList[1], 1);
            OnInvalidate();
        }
    }

    public void ShowPage3()
    {
        mLabels["Tab3"].enabled = !UIToggle.current.value;
        if (UIToggle.current.value)
        {
            Init(CampManager.CurCamp.totemList[2], 2);
            OnInvalidate();
        }
    }

    public void ShowPage4()
    {
        mLabels["Tab4"].enabled = !UIToggle.current.value;
        if (UIToggle.current.value)
        {
            Init(CampManager.CurCamp.totemList[3], 3);
            OnInvalidate();
        }
    }

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_CampEnergy>(this);
        mLabels = UI.GetUIElement<UILabel>(this.transform);
        mSprites = UI.GetUIElement<UISprite>(this.transform);
        materialRoot = transform.Find("MaterialGrid");
        detailPanel = transform.Find("DetailPanel").gameObject;
        // At least four toggles must sit under TabGroup, in the order of totemList entries 0 to 3.
        togAry = transform.Find("TabGroup").GetComponentsInChildren<UIToggle>();
        for (int i = 0; i < 4; i++) togAry[i].group = 44;   // one tab on at a time, as the prefab's group
        EventDelegate.Add(togAry[0].onChange, ShowPage1);
        EventDelegate.Add(togAry[1].onChange, ShowPage2);
        EventDelegate.Add(togAry[2].onChange, ShowPage3);
        EventDelegate.Add(togAry[3].onChange, ShowPage4);
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnClickClose;
        UIEventListener.Get(mSprites["Energy"].gameObject).onClick = OnClickEnergy;
        UIEventListener.Get(mSprites["Info"].gameObject).onClick = OnInfoClick;
        UIEventListener.Get(mSprites["Mask"].gameObject).onClick = OnCloseHelp;
        detailPanel.SetActive(false);
        // Energy1 to Energy4 show the unlock tip; OnInvalidate enables their colliders only for
        // slots not yet filled.
        for (int i = 1; i < 5; i++)
        {
            UIEventListener.Get(mSprites["Energy" + i].gameObject).onClick = OnClickEnergyItem;
        }
    }

    protected override void OnOpen()
    {
        // Selecting the stored tab may raise its onChange handler, and the explicit redraw also
        // covers a toggle that was already on.
        togAry[tabIndex].value = true;
        OnInvalidate();
    }

    void OnInfoClick(GameObject go)
    {
        detailPanel.SetActive(true);

        mLabels["DetailTitle"].text = TEXT.LABEL(5223);
        mLabels["Detail"].text = TEXT.LABEL(5224);
    }

    void OnCloseHelp(GameObject go)
    {
        detailPanel.SetActive(false);
    }

    void UpdateRedDot()
    {
    }

    protected override void OnInvalidate()
    {
        mSprites["Icon"].spriteName = campTotem.IconName;
        mLabels["Name"].text = campTotem.Name;
        mLabels["EnergyCnt"].text = TEXT.LABEL("PayEnergy") + ":" + campTotem.EnergyCnt + "[-]";
        int i = 1;
        // Fills Prop1 to Prop4 in order and hides the labels left over, so at most four properties
        // have labels.
        foreach (var prop in campTotem.PropDic)
        {
            mLabels["Prop" + i].enabled = true;
            mLabels["Prop" + i].text = PLAYER.PROP_Orange + prop.Key + " : [-]" + PLAYER.PROP_Yellow + prop.Value + "[-]";
            i++;
        }
        for (int j = i; j < 5; j++)
        {
            mLabels["Prop" + j].enabled = false;
        }

        // A fully charged totem hides the message and next-charge gains and shows the Over sprite
        // instead.
        if (campTotem.EnergyOver)
        {
            mLabels["Msg"].enabled = false;
            for (int j = 1; j < 5; j++)
            {
                mLabels["TProp" + j].enabled = false;
            }
            mSprites["Over"].enabled = true;
        }
        else
        {
            mLabels["Msg"].enabled = true;
            i = 1;
            foreach (var prop in campTotem.PropAddiDic)
            {
                mLabels["TProp" + i].enabled = true;
                mLabels["TProp" + i].text = PLAYER.PROP_Orange + prop.Key + " : [-]" + PLAYER.PROP_Green + "+" + prop.Value + "[-]";
                i++;
            }

            for (int j = i; j < 5; j++)
            {
                mLabels["TProp" + j].enabled = false;
            }
        }

        ClearGrid();
        // Each material item shows the owned count against the count one charge needs.
        foreach (var material in campTotem.NeedMaterial)
        {
            
            ListItem_ItemNew newMaterial = UI.CreateListItem<ListItem_ItemNew>(materialRoot.transform, Vector3.zero);
            newMaterial.inPackage = false;
            newMaterial.Init(material, false, true,true);
            newMaterial.SetCount(material.CurrentCount, material.CombineNeedCnt);
        }
        materialRoot.GetComponent<UIGrid>().Reposition();

        i = 1;
        // expCnt holds one entry per filled slot, and the bar fill is exp / EXPMaxCnt, so 30 of
        // 100 fills 0.3. A full slot shows no number and the "max" sprite, and filled slots stop
        // taking clicks.
        for (; i <= campTotem.expCnt.Count; i++)
        {
            int exp = campTotem.expCnt[i - 1];
            mSprites["Energy" + i + "Fg"].enabled = true;
            mSprites["Energy" + i + "Fg"].fillAmount = (float)exp / (float)CampManager.EXPMaxCnt;
            mLabels["Energy" + i + "Cnt"].enabled = true;
            mLabels["Energy" + i + "Cnt"].text = exp == CampManager.EXPMaxCnt ? string.Empty : exp.ToString();
            if (exp == CampManager.EXPMaxCnt)
            {
                mSprites["Energy" + i + "Lock"].spriteName = "max";
                mSprites["Energy" + i + "Lock"].enabled = true;
            }
            else
            {
                mSprites["Energy" + i + "Lock"].enabled = false;
            }
            mSprites["Energy" + i].collider.enabled = false;
        }

        // Slots past expCnt are emptied, given the "lock" sprite and made clickable so they show
        // the unlock tip.
        for (int j = i; j < 5; j++)
        {
            mSprites["Energy" + j].collider.enabled = true;
            mSprites["Energy" + j + "Fg"].fillAmount = 0;
            mSprites["Energy" + j + "Fg"].enabled = false;
            mLabels["Energy" + j + "Cnt"].enabled = false;
            mSprites["Energy" + j + "Lock"].spriteName = "lock";
            mSprites["Energy" + j + "Lock"].enabled = true;
        }

        mLabels["Info"].text = TEXT.LABEL("ADDEnergy0") + campTotem.RestEnergyCnt + TEXT.LABEL("ADDEnergy1");

        // When IsGetMaterialEnable is false, the button is grey and unclickable until every
        // material is sufficient. When it is true, the button stays red and clickable, so a short
        // material can lead to its source panel.
        if (!PLAYER.IsGetMaterialEnable)
        {
            bool Enable = true;
            foreach (var material in campTotem.NeedMaterial)
            {
                if (material.CurrentCount < material.CombineNeedCnt)
                    Enable = false;
            }
            mSprites["Energy"].collider.enabled = Enable;
            mSprites["Energy"].spriteName = !Enable ? "btn_new_gray" : "btn_new_red";
            mLabels["Energy"].effectColor = !Enable ? COLOR.EffColor_Gray : COLOR.EffColor_Red;
        }
        else
        {
            mSprites["Energy"].collider.enabled = true;
            mSprites["Energy"].spriteName = "btn_new_red";
            mLabels["Energy"].effectColor = COLOR.EffColor_Red;
        }

        UpdateRedDot();
    }

    private void ClearGrid()
    {
        while (materialRoot.childCount > 0)
            DestroyImmediate(materialRoot.GetChild(0).gameObject);
    }

    void OnClickClose(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick1);
        ClearGrid();
        SetVisible(false);
        UI.SetVisiblePanel<Panel_Camp>(true);
    }

    void OnClickEnergy(GameObject go)
    {
        // The first short material opens Panel_GetMaterialNew with this panel as prevPanel, and no
        // charge is sent.
        foreach (var material in campTotem.NeedMaterial)
        {
            if (material.CurrentCount < material.CombineNeedCnt)
            {
                Panel_GetMaterialNew panel = UI.GetPanel<Panel_GetMaterialNew>();
                panel.prevPanel = this;
                panel.Init(material.dropInfo);
                panel.SetVisible(true);
                return;
            }
        }

        campTotem.Charge(OnEnergy);
        // The guide callback runs right after the request is sent, before the OnEnergy reply
        // arrives.
        if (GuideDoneList.Done != null)
        {
            GuideDoneList.Done();
        }
    }

    void OnClickEnergyItem(GameObject go)
    {
        UI.FloatingBox(TEXT.MESSAGE("TotemOpenTip"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
    }

    void OnEnergy(PKS_ZC_TOTEM_CHARGED msg)
    {
        SOUND.PlaySound("Sound/system/reward_get");
        // Plays the effect on the first slot whose lock sprite was hidden in the last drawing,
        // that is a filled slot below max. The effect object is destroyed after one second, then
        // the panel is redrawn.
        for (int i = 1; i < 5; i++)
        {
            if (mSprites["Energy" + i + "Lock"].enabled == false)
            {
                GameObject eff = OBJ.CreateObject("Effect/UI/effect/UI_effect/jinengshengji", mSprites["Energy" + i].transform);
                Destroy(eff, 1f);
                break;
            }
        }
        OnInvalidate();

    }
}
