/*
 * Runs the email button and its red dot. A click opens Panel_Email, hides this dot, and also hides
 * the email dot on Panel_PlayerInfoSimple. OnInvalidate syncs the dot with
 * EmailManager.IsHaveRedPoint, and HideRedDot lets other code clear it.
 */
using UnityEngine;
using DataProperty;

public class Widget_Email : MonoBehaviour
{

    private UISprite btn;
    private UISprite redDot;

    private void Awake()
    {
        btn = transform.Find("Sprite_Icon").GetComponent<UISprite>();
        redDot = transform.Find("Sprite_Icon/event").GetComponent<UISprite>();
        // Plain assignment replaces any onClick handlers already on this object, so this is the
        // only click action.
        UIEventListener.Get(btn.gameObject).onClick = OnBtnClick;
    }
    /// <summary>
    /// 点击时显示邮件界面，并隐藏红点
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnClick(GameObject go)
    {
        Panel_Email panel = UI.GetPanel<Panel_Email>();
        panel.SetVisible(true, false);

        redDot.enabled = false;
        Panel_PlayerInfoSimple playerInfoPanel = UI.GetPanel<Panel_PlayerInfoSimple>();
        playerInfoPanel.HideFuncEmailRedDot();
    }

    public void OnInvalidate()
    {
        redDot.enabled = EmailManager.IsHaveRedPoint;
    }

    public void HideRedDot()
    {
        redDot.enabled = false;
    }
}
