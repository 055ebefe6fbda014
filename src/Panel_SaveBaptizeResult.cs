/*
 * Confirmation dialog for saving a baptize result. On OK it can switch off future second
 * confirmations, and it asks an open Panel_BaptizeTenResult to send its request, save its locks
 * and report a lock state. It then applies that state to the baptize item of the equip operation
 * panel. Both buttons destroy the dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using Share;

public class Panel_SaveBaptizeResult : IPanel
{
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private UIToggle checkbox;

    /// <summary>
    /// Set by Init; OK reads it when both panels exist.
    /// </summary>
    private Share.CardInfo cardInfo;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_SaveBaptizeResult>(this);

        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        checkbox = mSprites["TickBg"].gameObject.GetComponent<UIToggle>();

        UIEventListener.Get(mSprites["OK"].gameObject).onClick = OnClickOk;
        UIEventListener.Get(mSprites["Cancel"].gameObject).onClick = OnClickCancel;
    }

    public void Close()
    {
        // Unregisters and destroys the dialog, so each instance is used once.
        UI.RemovePanel<Panel_SaveBaptizeResult>(this);
        Destroy(gameObject);
    }

    public void SaveCheckboxState()
    {
        // Ticking the checkbox turns off the second confirmation for later baptize saves.
        PLAYER.isNeedToShowBaptizeSecondConfirm = false;
    }

    public void Init(Share.CardInfo card)
    {
        cardInfo = card;
    }

    public void OnClickOk(GameObject go)
    {
        if (checkbox.value)
        {
            SaveCheckboxState();
        }

        // Stays -1 when no ten-result panel is open, which skips the lock update below.
        int state = -1;
        var panelBaptizeTen = UI.GetPanelExist<Panel_BaptizeTenResult>();
        if(panelBaptizeTen != null)
        {
            panelBaptizeTen.SendTenRequest();
            panelBaptizeTen.SaveLocksToPref();
            state = panelBaptizeTen.CalLocksState();
        }

        var panelEquipOperation = UI.GetPanelExist<Panel_EquipOperation>();
        if(panelEquipOperation != null && state != -1)
        {
            
            panelEquipOperation.mBaptize.GetComponent<ListItem_EquipBaptize>().SetupLocksFromList(cardInfo.SetupLocksFromState(state));
        }

        Close();
    }

    public void OnClickCancel(GameObject go)
    {
        Close();
    }
}
