/*
 * Lists improvement categories and shows the detail object of the selected one. On awake, it
 * creates one ListItem_StrongerItem per StrongerManager.Inst.Dic entry. It links the equip, skill,
 * pet, exp or gold child to the item whose Info.Name matches. ChangeCur is passed to every item as
 * its callback. It selects the item whose Index matches, activates that item's object and hides
 * the objects of all others, then records the selected item as current. The SetIndex overloads
 * only record the current item by name or index; OnOpen applies that choice and repositions the
 * grid on the first open only. SetRedEvent forwards a flag to items with a given name.
 */
using System.Collections;using System.Collections.Generic;using System;using Util;using UnityEngine;public class Panel_Stronger : IPanel {
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    private StrongerManager mManager;
    private UIGrid mGrid;
    private StrongerInfo mCurItem;

    private StrongerEquip mEquip;
    private StrongerSkill mSkill;
    private StrongerPet mPet;
    private StrongerItemGoTo mExp;
    private StrongerItemGoTo mGold;

    private Dictionary<string, ListItem_StrongerItem> mItems = new Dictionary<string, ListItem_StrongerItem>();
    private bool mFirInit = true;

    protected override void OnAwake() {
        UI.AddPanel<Panel_Stronger>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mGrid = transform.Find("ScrollView/Grid").GetComponent<UIGrid>();

        mManager = StrongerManager.Inst;
        mEquip = transform.FindChild("Equip").GetComponent<StrongerEquip>();
        mSkill = transform.FindChild("Skill").GetComponent<StrongerSkill>();
        mPet = transform.FindChild("Pet").GetComponent<StrongerPet>();
        mExp = transform.FindChild("Exp").GetComponent<StrongerItemGoTo>();
        mGold = transform.FindChild("Gold").GetComponent<StrongerItemGoTo>();
        mExp.Key = "exp";
        mGold.Key = "gold";

        foreach(string key in  mManager.Dic.Keys)
        {
            var go = UI.CreateListItem<ListItem_StrongerItem>(mGrid.transform, Vector3.zero, null, "UI/ListItem/Stronger/");
            go.Init(mManager.Dic[key], ChangeCur);
            if (go.Info.Name == "equip") {
                go.Info.OpObj = mEquip.gameObject;
            } else if (go.Info.Name == "skill") {
                go.Info.OpObj = mSkill.gameObject;
            } else if (go.Info.Name == "pet") {
                go.Info.OpObj = mPet.gameObject;
            } else if (go.Info.Name == "exp") {
                go.Info.OpObj = mExp.gameObject;
            } else if (go.Info.Name == "gold") {
                go.Info.OpObj = mGold.gameObject;
            }

            mItems.Add(key, go);
        }

        SetIndex(0);
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseClick;
    }

    public void SetRedEvent(string key, bool enable) {
        foreach(var item in mItems.Values) {
            if (item.Info.Name == key) {
                item.SetRedEvent(enable);
            }
        }
    }

    public void SetIndex(string key) {
        foreach (var item in mItems.Values) {
            if (item.Info.Name == key) {
                mCurItem = item.Info;
                break;
            }
        }
    }

    public void SetIndex(int index) {
        foreach(var item in mItems.Values) {
            if (item.Info.Index == index) {
                mCurItem = item.Info;
                break;
            }
        }
    }

    protected override void OnOpen() {
        if (mFirInit) {
            mGrid.Reposition();
            mFirInit = false;
        }
        ChangeCur(mCurItem.Index);
    }   

    void OnCloseClick(GameObject go) {
        SetVisible(false, false);
    }

    void ChangeCur(int index) {
        foreach (var item in mItems.Values) {
            if (item.Index == index) {
                item.SetSelect(true);
                if (item.Info.OpObj != null) {
                    item.Info.OpObj.SetActive(true);
                }
                mCurItem = item.Info;
            } else {
                item.SetSelect(false);
                if(item.Info.OpObj != null) {
                    item.Info.OpObj.SetActive(false);
                }
            }
        }
    }
}
