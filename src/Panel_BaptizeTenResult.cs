/*
 * Shows ten re-roll results for one card and restores the three lock toggles from the preference
 * saved for the card's item type and grade. Tapping a result slot sends that index as the choice.
 * The again button either opens Panel_SaveBaptizeResult for confirmation, or sends another
 * ten-roll with the current locks and saves them. Grade is read from Panel_EquipOperation's
 * baptize item on every use.
 */
using System.Collections.Generic;
using Share;
using UnityEngine;

/// <summary>
/// The outcome of ten re-rolls: the player keeps one (Choose), or rolls ten again with the same
/// locks (asking first unless the second confirmation was turned off).
/// </summary>
public class Panel_BaptizeTenResult : IPanel
{
    /// <summary>
    /// Holds the card's uid from Init until a result is chosen, then returns to 0.
    /// </summary>
    public static ulong PendingUid;
    private CardInfo card;
    private UILabel itemName;
    private UIToggle[] locks = new UIToggle[3];
    private Transform grid;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_BaptizeTenResult>(this);
        itemName = transform.Find("Label_Name").GetComponent<UILabel>();
        grid = transform.Find("Grid");
        for (int i = 0; i < 3; i++)
            locks[i] = transform.Find("Lock" + (i + 1)).GetComponent<UIToggle>();
        UIEventListener.Get(transform.Find("Sprite_Again").gameObject).onClick = OnAgainClick;
        for (int i = 0; i < 10; i++)
        {
            // A copy of i, so each slot's handler keeps its own index 0 to 9 instead of the loop's
            // final value.
            int index = i;
            UIEventListener.Get(grid.Find("Result" + i).gameObject).onClick = go => OnChoose(index);
        }
    }

    private int Grade
    {
        get { return UI.GetPanel<Panel_EquipOperation>().mBaptize.GetComponent<ListItem_EquipBaptize>().curLevel; }
    }

    public void Init(CardInfo card)
    {
        this.card = card;
        PendingUid = card.uid;
        itemName.text = card.CNName;
        List<bool> states = card.SetupLocksFromState(card.GetBaptizeLocksPref(card.ItemType, Grade));
        // Only as many toggles as there are states get set; any others keep their previous value.
        for (int i = 0; i < locks.Length && i < states.Count; i++)
            locks[i].value = states[i];
    }

    private void OnAgainClick(GameObject go)
    {
        if (PLAYER.isNeedToShowBaptizeSecondConfirm)
        {
            Panel_SaveBaptizeResult panel = UI.GetPanel<Panel_SaveBaptizeResult>();
            panel.Init(card);
            panel.SetVisible(true);
            return;
        }
        SendTenRequest();
        SaveLocksToPref();
    }

    private void OnChoose(int index)
    {
        PendingUid = 0;
        UI.Wait();
        NET.GAME_REQ.Request_ChooseBaptize(Grade, card.uid, index);
    }

    public void SendTenRequest()
    {
        UI.Wait();
        NET.GAME_REQ.Request_BaptizeTen(Grade, card.uid, locks[0].value, locks[1].value, locks[2].value);
    }

    public void SaveLocksToPref()
    {
        card.SaveBaptizeLocksPref(card.ItemType, Grade, CalLocksState());
    }

    /// <summary>The lock state number that CardInfo.SetupLocksFromState turns back into the locks.</summary>
    public int CalLocksState()
    {
        bool a = locks[0].value, b = locks[1].value, c = locks[2].value;
        // Triples are tested before pairs, and pairs before singles. For example, b and c on with
        // a off gives 6, and only c gives 3.
        if (a && b && c) return 7;
        if (b && c) return 6;
        if (a && c) return 5;
        if (a && b) return 4;
        if (c) return 3;
        if (b) return 2;
        return a ? 1 : 0;
    }
}
