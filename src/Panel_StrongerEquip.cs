/*
 * Shows one equipment improvement category across thirteen row slots, adding rows when the grid
 * has fewer. Init stores the info, then sets the title, the Go text and the layout by Info.Name:
 * EquipRefine and EquipBaptize hide Check and centre Go. It walks equipSlots 0 to 12 and fills
 * rows in order for weapon-type cards, and for empty slots outside the pendant range.
 * UpdateBottomTip chooses the tip by Status. The NonePass and MinPass tips are formatted with the
 * target count, the target level (a star string for EquipStar), the current count and the target
 * count again. Go opens the equipment operation panel at OpIndex.
 */
using System.Collections;using System.Collections.Generic;using System;using Util;using UnityEngine;public class Panel_StrongerEquip : IPanel {
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    private StrongerItemInfo mInfo;
    private Transform mGrid;

    Dictionary<int, ListItem_StrongerEquip> mEquips = new Dictionary<int, ListItem_StrongerEquip>();
    private Vector3 mLeftPos = new Vector3(-123, -205, 0);
    private Vector3 mCenterPos = new Vector3(0, -205, 0);

    protected override void OnAwake() {
        UI.AddPanel<Panel_StrongerEquip>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        mGrid = transform.FindChild("Grid");

        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseClick;
        UIEventListener.Get(mSprites["Go"].gameObject).onClick = OnGoBtnClick;
        UIEventListener.Get(mSprites["Check"].gameObject).onClick = OnCheckClick;

        for (int i = 0; i < mGrid.childCount; i++) {
            var grid = mGrid.GetChild(i).GetComponent<ListItem_StrongerEquip>();
            mEquips.Add(i, grid);
        }
        // A row for each of the 13 equipment slots, as the prefab's grid held.
        for (int i = mEquips.Count; i < 13; i++)
            mEquips.Add(i, UI.CreateListItem<ListItem_StrongerEquip>(mGrid, Vector3.zero, null, "UI/ListItem/Stronger/"));
    }

    public void Init(StrongerItemInfo info) {
        mInfo = info;
        UpdateInfo();
        UpdateBottomTip();
    }

    public void UpdateBottomTip() {
        if (mInfo.Status == StrongerItemInfo.State.None) {
            if (mInfo.Name == "EquipJewel") {
                mLabels["DetailTip"].text = TEXT.LABEL(mInfo.NoneTip);
            }
        } else if (mInfo.Status == StrongerItemInfo.State.NonePass) {
            var min = mInfo.Min.ToString();
            if (mInfo.Name == "EquipStar") {
                min = COLOR_CARD.GetEquipStarStr(mInfo.Min, true);
            }else if(mInfo.Name == "EquipBaptize") {
                mLabels["DetailTip"].text = TEXT.LABEL(mInfo.MinTip);
                return;
            }
            mLabels["DetailTip"].text = string.Format(TEXT.LABEL(mInfo.MinTip), mInfo.MinNum, min, mInfo.CurNum, mInfo.MinNum);
        } else if (mInfo.Status == StrongerItemInfo.State.MinPass) {
            var perfect = mInfo.Perfect.ToString();
            if (mInfo.Name == "EquipStar") {
                perfect = COLOR_CARD.GetEquipStarStr(mInfo.Perfect, true);
            }else if(mInfo.Name == "EquipBaptize") {
                mLabels["DetailTip"].text = TEXT.LABEL(mInfo.PerfectTip);
                return;
            }
            mLabels["DetailTip"].text = string.Format(TEXT.LABEL(mInfo.PerfectTip), mInfo.PerfectNum, perfect, mInfo.CurNum, mInfo.PerfectNum);
        } else if (mInfo.Status == StrongerItemInfo.State.PerfectPass) {
            mLabels["DetailTip"].text = TEXT.LABEL(mInfo.AllPassTip);
        }
    }

    public void UpdateInfo() {
        mSprites["Check"].gameObject.SetActive(true);
        mSprites["Go"].transform.localPosition = mLeftPos;
        
        if(mInfo.Name == "EquipRefine") {
            mLabels["Title"].text = TEXT.LABEL("EquipRefineDetail");    
            mLabels["Go"].text = TEXT.LABEL("GoToRefine");
            mSprites["Check"].gameObject.SetActive(false);
            mSprites["Go"].transform.localPosition = mCenterPos;
        } else if(mInfo.Name == "EquipStar") {
            mLabels["Title"].text = TEXT.LABEL("EquipStarDetail");
            mLabels["Go"].text = TEXT.LABEL("GoToStar");
        } else if(mInfo.Name == "EquipJewel"){
            mLabels["Title"].text = TEXT.LABEL("EquipJewelDetail");
            mLabels["Go"].text = TEXT.LABEL("GoToJewel");
        }else if(mInfo.Name == "EquipBaptize") {
            mLabels["Title"].text = TEXT.LABEL("StrongerBaptizeTitle");
            mSprites["Check"].gameObject.SetActive(false);
            mLabels["Go"].text = TEXT.LABEL("StrongerBaptizeGoTo");
            mSprites["Go"].transform.localPosition = mCenterPos;
        }

        int index = 0;
        for (int i = 0; i < 13; i++) {
            var card = PLAYER.GetCardByUID(PLAYER.equipSlots[i]);
            if (card != null && card.Type == (int)DETAIL_CATEGORY.WEAPON) {
                mEquips[index].Init(card, mInfo, index);
                index++;
            } else if (card == null) {
                if (i < (int)HUMAN_EQUPMENT_SLOT.PENDANT_LEFT || i > (int)HUMAN_EQUPMENT_SLOT.PENDANT_RIGHT) {
                    mEquips[index].Init(card, mInfo, index);
                    index++;
                }
            }
        }
    }

    void OnCloseClick(GameObject obj) {
        SetVisible(false, false);
        UI.GetPanel<Panel_Stronger>().SetVisible(true, false);
    }

    void OnGoBtnClick(GameObject obj) {
        var panel = UI.GetPanel<Panel_EquipOperation>();
        panel.SpecifyTab = mInfo.OpIndex;
        panel.Init();
        panel.EnterFromEquipUI();
        panel.CheckTabUnlockEvent(false);
        panel.SetVisible(true, false);
        panel.EnterFromEquipUI();
        panel.OnCloseEvent = show;
        SetVisible(false, false);
    }

    void OnCheckClick(GameObject obj) {
        if(mInfo.Name == "EquipStar") {
            var panel = UI.GetPanel<Panel_EquipInfoTip>();
            panel.Init(Panel_EquipInfoTip.Mode.RaiseStar, null);
            panel.SetVisible(true, false);
        } else if(mInfo.Name == "EquipJewel") {
            var panel = UI.GetPanel<Panel_EquipInfoTip>();
            panel.Init(Panel_EquipInfoTip.Mode.Inlay, null);
            panel.SetVisible(true, false);
        }
    }

    void show() {
        UI.GetPanel<Panel_Stronger>().SetVisible(true, false);
    }
}
