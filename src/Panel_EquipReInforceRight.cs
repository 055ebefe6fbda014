/*
 * Drives the reinforcement panel for the slot at SelectedIndexID, which must index
 * PLAYER.equipSlots before Invalidate runs. Invalidate resolves that slot's item type, shows its
 * ReinforcePrice and sets the button state. It then passes the item and slot index to the six
 * material slots and refreshes each. The button is hidden when nextItem in the "CardReinforce" row
 * is zero or less. It is enabled only when all six Active flags of the slot's reinforce state are
 * true. The disabled variant opens the preview with the current and next IDs, and the enabled one
 * sends the reinforce request. Closing also hides the left panel and raises CloseEvent.
 */
using System.Collections;using System.Collections.Generic;using System;using Util;using UnityEngine;public class Panel_EquipReInforceRight : IPanel {
    private const int MaxMatSlot = 6;

    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    private ListItem_EquipReInforceSlot[] mSlots = new ListItem_EquipReInforceSlot[MaxMatSlot];

    private Transform mReInforceBtn;

    public int OffsetX;
    public int OffsetY;

    public int SelectedIndexID = -1;

    public static event Action CloseEvent;

    protected override void OnAwake() {
        UI.AddPanel<Panel_EquipReInforceRight>(this);
        
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        
        for (int i = 0; i < MaxMatSlot; i++) {
            mSlots[i] = transform.FindChild("Slot").FindChild("ListItem_EquipReInforce" + (i + 1)).GetComponent<ListItem_EquipReInforceSlot>();
        }

        UIEventListener.Get(mSprites["ButtonClose"].gameObject).onClick += OnCloseClick;
        UIEventListener.Get(mSprites["ReInforceBtnEnable"].gameObject).onClick += OnReInforceClick;
        UIEventListener.Get(mSprites["ReInforceBtnDisable"].gameObject).onClick += OnReInfrocePreviewClick;
        
        mReInforceBtn = transform.FindChild("ReInfroceBtn");
    }

    protected override void OnOpen() {
        Invalidate();
    }

    void OnCloseClick(GameObject go) {
        SetVisible(false, false);
        UI.SetVisiblePanel<Panel_EquipReInforceLeft>(false, false);
        if (CloseEvent != null) {
            CloseEvent();
        }
    }

    void OnReInfrocePreviewClick(GameObject go) {
        var originId = PLAYER.invenInvisible[PLAYER.equipSlots[SelectedIndexID]].type_id;
        var data = DataProperty.DataListManager.inst.GetData("CardReinforce", originId);

        var preParent = UI.GetPanel<Panel_EquipReInforcePreview>();
        preParent.OriginItemID = originId;
        preParent.NewItemID = data.GetInt("nextItem");

        preParent.Invalidate();
        preParent.SetVisible(true, false);
    }

    void OnReInforceClick(GameObject go) {
        NET.GAME_REQ.Request_ItemReInforce(PLAYER.equipSlots[SelectedIndexID]);
    }

    protected override void OnInvalidate () {
        var equipID = PLAYER.invenInvisible[PLAYER.equipSlots[SelectedIndexID]].type_id;

        UpdateCostInfo(equipID);
        UpdateReInforceBtn();

        for (int i = 0; i < MaxMatSlot; i++) {
            mSlots[i].EquipID = equipID;
            mSlots[i].EquipSlotID = SelectedIndexID;
            mSlots[i].OnInvalidate();
        }
    }

    void UpdateCostInfo(int id) {
        var data = DataProperty.DataListManager.inst.GetData("CardReinforce", id);
        mLabels["CostVal"].text = data.GetInt("ReinforcePrice").ToString();
    }

    void UpdateReInforceBtn() {
        if (IsLastPhaseItem()) {
            HideReInforceBtn(true);
            return;
        }
        HideReInforceBtn(false);

        var equipState = PLAYER.ReInforceInven[PLAYER.equipSlots[SelectedIndexID]];
        var satisfy = true;
        for (int i = 0; i < 6; i++) {
            if (equipState.Active[i] == false) {
                satisfy = false;
            }
        }

        if (satisfy) {
            EnableReInforceBtn(true);
        } else {
            EnableReInforceBtn(false);
        }
    }
    void EnableReInforceBtn(bool enable) {
        mReInforceBtn.FindChild("Enable").gameObject.SetActive(enable);
        mReInforceBtn.FindChild("Disable").gameObject.SetActive(!enable);
    }

    void HideReInforceBtn(bool hide) {
        mReInforceBtn.gameObject.SetActive(!hide);
    }

    bool IsLastPhaseItem() {
        var originId = PLAYER.invenInvisible[PLAYER.equipSlots[SelectedIndexID]].type_id;
        var data = DataProperty.DataListManager.inst.GetData("CardReinforce", originId);

        if (data.GetInt("nextItem") <= 0) {
            return true;
        }
        return false;
    }
}
