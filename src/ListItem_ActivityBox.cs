/*
 * Shows one activity reward box. OnInvalidate sets the highlight and OK sprites from the box
 * state. A click opens Panel_BoxPreview for that box, two depth levels above the enclosing
 * Panel_Activity, which Awake looks up once.
 */
using UnityEngine;

public class ListItem_ActivityBox : MonoBehaviour
{
    Panel_Activity parentPanel;
    UISprite highlight;
    UISprite ok;
    IActivityBox myInfo;

    public void OnInvalidate(IActivityBox info)
    {
        myInfo = info;

        // The Active state shows only the highlight, None shows neither sprite, and any other
        // state shows only the OK mark.
        if (info.MyState == ActivityBoxState.Active)
        {
            highlight.enabled = true;
            ok.enabled = false;
        }
        else if(info.MyState == ActivityBoxState.None)
        {
            highlight.enabled = false;
            ok.enabled = false;
        }
        else
        {
            highlight.enabled = false;
            ok.enabled = true;
        }
    }

    void Awake()
    {
        highlight = transform.Find("highlight").GetComponent<UISprite>();
        ok = transform.Find("OK").GetComponent<UISprite>();
        UIEventListener.Get(this.gameObject).onClick = ShowBoxReward;
        parentPanel = this.gameObject.FindInParents<Panel_Activity>();
    }

    void ShowBoxReward(UnityEngine.GameObject go)
    {
        Panel_BoxPreview curPanel = UI.GetPanel<Panel_BoxPreview>();
        curPanel.myInfo = myInfo;
        curPanel.SetVisible(true);
        curPanel.SetDepth(parentPanel.Depth + 2);
    }
}
