/*
 * Tab toggle for one welfare gift pack. Init stores the pack, grid and key, replaces the toggle's
 * change handlers with the single given delegate, and sets the label and red dot from the pack.
 * Awake must have cached the toggle before Init runs. UpdateGiftPack swaps the stored pack without
 * touching the label or red dot.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListItem_WelfareActivityTog : MonoBehaviour {
    private UIToggle myTog;
    public UIGrid Grid;
    public GiftPack myPack;
    public string Key;
    public UIEventListener.VoidDelegate Click;

    public UIToggle Tog { get { return myTog; } }

    public void Init(GiftPack pack ,EventDelegate valueChange, UIGrid grid,string key) {
        myPack = pack;
        Grid = grid;
        Key = key;
        List<EventDelegate> list = new List<EventDelegate>();
        list.Add(valueChange);
        // Assigning a new list drops any handlers added earlier, so repeated Init calls do not
        // stack callbacks.
        myTog.onChange = list;
        myTog.group = 42;   // one pack's tab on at a time, as the prefab's group
        UILabel label = transform.GetComponentInChildren<UILabel>();
        label.text = pack.Name;
        if (myPack.Event)
            SetEvent(true);
        else
            SetEvent(false);       
    }
    public void UpdateGiftPack(GiftPack pack) {
        myPack = pack;
    }

    void Awake() {
        myTog = GetComponent<UIToggle>();
    }

    public void SetEvent(bool enable) {
        // The red dot is the UISprite on the child named Red.
        transform.FindChild("Red").GetComponent<UISprite>().enabled = enable;
    }


}
