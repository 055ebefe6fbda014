/*
 * Collapsible HUD menu: one toggle sprite fans the other child sprites out to their authored
 * positions and back with HOTween, and a channel popup lists the channels and asks to switch.
 * OnInit has to run before the other methods. It records each item's authored position, then
 * collapses the item to the centre and hides it, which matches showItem starting false.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;


public class Widget_Menu : MonoBehaviour
{
    private UISprite menu_toggle_btn;
    private UIPopupList mapBranchPopList;

    private List<MenuItem> menuItemList;

    private TweenParms hideTweenPosition;
    private TweenParms showTweenAlpha;
    private TweenParms hideTweenAlpha;

    private bool showItem = false;

    private class MenuItem
    {
        public UISprite sprite;
        public TweenParms showTweenPosition;
    }

    /// <summary>
    /// Static, so only the first channel change notification in the whole run is skipped, and the
    /// flag is shared by every instance.
    /// </summary>
    private static bool FirstEnter = true;
	public void OnInit()
    {
        menuItemList = new List<MenuItem>();
        transform.Find("PopupList_mapBranch").GetComponent<UISprite>(); // the channel popup among the items
        // Each UISprite below this object is sorted by name: Sprite_menu becomes the toggle, and
        // every other one becomes an item, the popup included.
        foreach (UISprite item in GetComponentsInChildren<UISprite>())
        {
            if (item.name == "Sprite_menu")
            {
                menu_toggle_btn = item;
            }
            else
            {
                MenuItem menuItem = new MenuItem();
                menuItem.sprite = item;
                // The authored local position is captured before it is zeroed; shown items tween
                // back to it.
                menuItem.showTweenPosition = new TweenParms().Prop("localPosition", item.cachedTransform.localPosition);
                item.cachedTransform.localPosition = Vector3.zero;
                item.alpha = 0;



                if (item.name == "PopupList_mapBranch")
                {
                    mapBranchPopList = item.cachedTransform.GetComponent<UIPopupList>();
                    // Needs mapBranchPopList, so it runs only once the popup has been found.
                    UpdateCurMapChannel();
                }
                else
                {
                    UIEventListener cachedListener = UIEventListener.Get(item.cachedGameObject);
                    cachedListener.onClick += OnMenuClick;
                }

                menuItemList.Add(menuItem);
            }
        }

        hideTweenPosition = new TweenParms().Prop("localPosition", Vector3.zero);
        showTweenAlpha = new TweenParms().Prop("alpha", 1);
        hideTweenAlpha = new TweenParms().Prop("alpha", 0);

        UIEventListener listener = UIEventListener.Get(menu_toggle_btn.cachedGameObject);
        listener.onClick += OnToggleClick;
    }

    public void UpdateCurMapChannel()
    {
        // Rebuilds the entries numbered from 1, e.g. TotalChannel 3 gives entries ending in 1, 2
        // and 3, and then selects the player's current channel.
        mapBranchPopList.items.Clear();
        int totalChannel = PLAYER.TotalChannel;
        for (int i = 0; i < totalChannel; i++)
        {
            mapBranchPopList.items.Add("频道 " + (i + 1));
        }
        DestroyImmediate(mapBranchPopList.GetComponent<TweenColor>());
        // The handler is removed while the value is set, so this programmatic selection sends no
        // switch request; removing before adding keeps it registered once however often this runs.
        EventDelegate.Remove(mapBranchPopList.onChange, OnMapBranchValueChanged);
        mapBranchPopList.value = "频道 " + PLAYER.Channel;
        EventDelegate.Add(mapBranchPopList.onChange, OnMapBranchValueChanged);
    }

    private void OnMapBranchValueChanged()
    {
        if(FirstEnter)
        {
            FirstEnter = false;
            return;
        }

        string num = mapBranchPopList.value;
        // Takes the text after the first space as the branch id, e.g. an entry ending in " 3"
        // requests branch 3.
        int id = int.Parse(num.Split(' ')[1]);

        NET.GAME_REQ.SwitchMapBranch(id);
    }

    private void OnToggleClick(GameObject go)
    {
        // Showing tweens positions over 0.3 s and alpha to 1 over 0.1 s; hiding sends both back to
        // zero using one set of TweenParms shared by all items.
        showItem = !showItem;

        for (int i = 0; i < menuItemList.Count; i++)
        {
            MenuItem item = menuItemList[i];
            if (showItem)
            {
                HOTween.To(item.sprite.cachedTransform, 0.3f, item.showTweenPosition);
                HOTween.To(item.sprite, 0.1f, showTweenAlpha);
            }
            else
            {
                HOTween.To(item.sprite.cachedTransform, 0.3f, hideTweenPosition);
                HOTween.To(item.sprite, 0.1f, hideTweenAlpha);
            }
        }
    }

    private void OnMenuClick(GameObject go)
    {
        // Open popups close first; names other than the three checked only close them.
        UI.ClosePopupAll();
        if (go.name == "Sprite_home")
        {
            UI.SetVisiblePanel<Panel_QuitToBarrack>(true, false);
        }
        else if (go.name == "Sprite_map")
        {
            UI.SetVisiblePanel<Panel_TownPortal>(true, false);
        }
        else if (go.name == "Sprite_Option")
        {
            UI.SetVisiblePanel<Panel_Option>(true, false);
        }
    }
}
