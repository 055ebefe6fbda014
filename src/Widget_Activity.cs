/*
 * Runs a collapsible activity menu button. Awake makes the menu active while UI.GetUIElement
 * collects the sprites by name, then hides it again so the widget starts collapsed, and wires the
 * click handlers. The isMenuVisible flag decides which red dot is shown. When the menu is
 * collapsed, the toggle button's dot mirrors ActivityManager.IsHaveRedDot. When it is expanded,
 * that dot is cleared and the Activity entry shows its own dot, unless Panel_Activity is already
 * visible. Opening the menu also stops auto-hunt, and outside callers refresh the dots through
 * OnInvalidate.
 */
using UnityEngine;
using System.Collections.Generic;

public class Widget_Activity : MonoBehaviour
{
    public Widget_Activity()
    {
    }

    void Awake()
    {
        menuGO = transform.Find("menu").gameObject;
        // The menu is active only for the lookup below and is hidden right after, which matches
        // the initial false value of isMenuVisible.
        menuGO.SetActive(true);
        mSprites = UI.GetUIElement<UISprite>(transform);
        menuGO.SetActive(false);
        // Every key used here must be in mSprites: a missing one throws KeyNotFoundException, and
        // the handlers after it are never registered.
        UIEventListener.Get(mSprites["Func"].gameObject).onClick += OnToggleClick;
        UIEventListener.Get(mSprites["PetRes"].gameObject).onClick += OnPetResClick;
        UIEventListener.Get(mSprites["ItemShop"].gameObject).onClick += OnItemShopClick;
        UIEventListener.Get(mSprites["FashionShop"].gameObject).onClick += OnFashionShopClick;
        UIEventListener.Get(mSprites["Activity"].gameObject).onClick += OnActivityClick;
        UIEventListener.Get(mSprites["Sign"].gameObject).onClick += OnSignClick;
    }

    public void OnInit()
    {
    }

    public void OnInvalidate()
    {
        RedDotInvalidate();
    }

    private void RedDotInvalidate()
    {
        // Each button's red dot is the UISprite on its child named "event".
        var funcRedDot = mSprites["Func"].transform.Find("event").GetComponent<UISprite>();
        if (isMenuVisible == true)
        {
            funcRedDot.enabled = false;
            var activityRedDot = mSprites["Activity"].transform.Find("event").GetComponent<UISprite>();
            // GetPanelExist is checked first, so IsVisible is only asked of a panel that already
            // exists; an open activity panel keeps the entry's dot off.
            if (UI.GetPanelExist<Panel_Activity>() != null && UI.GetPanel<Panel_Activity>().IsVisible())
            {
                activityRedDot.enabled = false;
            }
            else
            {
                activityRedDot.enabled = ActivityManager.IsHaveRedDot;
            }
        }
        else
        {
            // While collapsed, only the toggle's dot carries the activity notice.
            if (ActivityManager.IsHaveRedDot)
            {
                funcRedDot.enabled = true;
            }
            else
            {
                funcRedDot.enabled = false;
            }
        }
    }

    //点击菜单展开
    public void OnToggleClick(GameObject go)
    {
        isMenuVisible = !isMenuVisible;
        menuGO.SetActive(isMenuVisible);

        // This must come after the flag flip, because RedDotInvalidate chooses its branch from
        // isMenuVisible.
        RedDotInvalidate();

        //如果点击活动设施隐藏开启菜单后，如果系统是自动挂机状态则停止寻路
        if (isMenuVisible)
        {
            // This happens only when opening; closing the menu leaves hunting untouched.
            PLAYER.DisableAutoHuntMode();
            if (UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt())
            {
                PLAYER.ResetAuto(false);
            }
        }
    }

    private void OnPetResClick(GameObject go)
    {

    }

    private void OnItemShopClick(GameObject go)
    {
    }

    private void OnFashionShopClick(GameObject go)
    {
    }

    private void OnActivityClick(GameObject go)
    {
        //打开活动设施面板
        var panel = UI.GetPanel<Panel_Activity>();
        panel.SetVisible(true, false);
        // Once the panel is open, RedDotInvalidate's panel-visible check keeps this dot off on
        // later refreshes.
        mSprites["Activity"].transform.Find("event").GetComponent<UISprite>().enabled = false;
    }

    private void OnSignClick(GameObject go)
    {

    }

    public void HideActivityRedDot()
    {
        mSprites["Activity"].transform.Find("event").GetComponent<UISprite>().enabled = false;
    }

    public bool IsMenuVisible()
    {
        return isMenuVisible;
    }

    private Dictionary<string, UISprite> mSprites;
    private GameObject menuGO;
    private bool isMenuVisible;
}
