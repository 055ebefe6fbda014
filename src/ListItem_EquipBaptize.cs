/*
 * Shows a grade label and the cost of one baptize for the chosen grade and lock count, and sends a
 * single or tenfold baptize request once the held items cover it. Awake wires both buttons. Init
 * binds the card and restores its saved lock pattern before computing the cost. NeedItem serves
 * both the cost label and the click handler, and it reads the toggles as they are at that moment.
 */
using System.Collections.Generic;
using Share;
using UnityEngine;

/// <summary>
/// The Baptize tab of Panel_EquipOperation: re-rolls the equipment's extra properties at a grade,
/// once or ten times, keeping the locked ones. The cost (EquipBaptizeCost, column Lock + number
/// of locks, "item:count") must be held.
/// </summary>
public class ListItem_EquipBaptize : MonoBehaviour
{
    /// <summary>
    /// Holds the grade, kept within 1..9 by UpdateAttributes.
    /// </summary>
    public int curLevel = 1;
    private CardInfo card;
    private UILabel grade;
    private UILabel cost;
    private UIToggle[] locks = new UIToggle[3];

    void Awake()
    {
        grade = transform.Find("Label_Grade").GetComponent<UILabel>();
        cost = transform.Find("Label_Cost").GetComponent<UILabel>();
        for (int i = 0; i < 3; i++)
            locks[i] = transform.Find("Lock" + (i + 1)).GetComponent<UIToggle>();
        UIEventListener.Get(transform.Find("Sprite_One").gameObject).onClick = go => Baptize(false);
        UIEventListener.Get(transform.Find("Sprite_Ten").gameObject).onClick = go => Baptize(true);
    }

    public void Init(CardInfo card, bool isCheckCondition = false)
    {
        this.card = card;
        // The locks must be set before UpdateAttributes, because the cost column depends on how
        // many toggles are on.
        SetupLocksFromList(card.SetupLocksFromState(card.GetBaptizeLocksPref(card.ItemType, curLevel)));
        UpdateAttributes(curLevel);
    }

    public void UpdateAttributes(int level)
    {
        // Out-of-range grades are clamped: 0 becomes 1 and 12 becomes 9.
        curLevel = Mathf.Clamp(level, 1, 9);
        grade.text = TEXT.LABEL("BaptizeGrade" + curLevel);
        string[] need = NeedItem();
        // Shows held/needed: holding 5 of an item that costs 2 per baptize shows 5/2. A cost that
        // does not split into two parts clears the label.
        cost.text = need.Length == 2 ? PLAYER.GetItemNum(ZALVEROUtil.ToInt(need[0])) + "/" + need[1] : string.Empty;
    }

    public void SetupLocksFromList(List<bool> states)
    {
        // Only as many toggles as both lists have are set: a list with two entries leaves the
        // third toggle unchanged.
        for (int i = 0; i < locks.Length && i < states.Count; i++)
            locks[i].value = states[i];
    }

    public void CheckNeedToShowTempBaptize()
    {
        // The ten-result panel opens only when the pending result belongs to this card's uid.
        if (card != null && Panel_BaptizeTenResult.PendingUid == card.uid)
        {
            Panel_BaptizeTenResult panel = UI.GetPanel<Panel_BaptizeTenResult>();
            panel.Init(card);
            panel.SetVisible(true);
        }
    }

    private string[] NeedItem()
    {
        int lockCount = 0;
        foreach (UIToggle t in locks)
            lockCount += t.value ? 1 : 0;
        DataProperty.Data data = DataProperty.DataListManager.inst.GetData("EquipBaptizeCost", curLevel);
        // Two locks at grade 3 read column Lock2 of row 3. A missing row gives an empty array,
        // which both callers treat as having no cost.
        return data == null ? new string[0] : data.GetString("Lock" + lockCount).Split(':');
    }

    private void Baptize(bool ten)
    {
        string[] need = NeedItem();
        // The tenfold baptize multiplies the per-baptize count: 2 each needs 20.
        int count = need.Length == 2 ? ZALVEROUtil.ToInt(need[1]) * (ten ? 10 : 1) : 0;
        // When the cost does not parse into two parts, the check is skipped and the request is
        // still sent.
        if (need.Length == 2 && PLAYER.GetItemNum(ZALVEROUtil.ToInt(need[0])) < count)
        {
            UI.FloatingBox(TEXT.MESSAGE("BaptizeNotEnough"));
            return;
        }
        UI.Wait();
        if (ten)
            NET.GAME_REQ.Request_BaptizeTen(curLevel, card.uid, locks[0].value, locks[1].value, locks[2].value);
        else
            NET.GAME_REQ.Request_BaptizeOne(curLevel, card.uid, locks[0].value, locks[1].value, locks[2].value);
    }
}
