/*
 * Moves the top and bottom bars of a boss-arrival banner apart so they reach the screen edges when
 * the UIRoot height exceeds the height of the "h" sprite; this runs once in Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_BossCome : MonoBehaviour
{
    Dictionary<string, UISprite> mSprites;
    List<UIWidget> needGoUp = new List<UIWidget>();
    List<UIWidget> needGoDown = new List<UIWidget>();

    void Start()
    {
        mSprites = UI.GetUIElement<UISprite>(transform);
        needGoUp.Add(mSprites["topbg"]);
        needGoDown.Add(mSprites["buttombg"]);
        UIStretch();
    }

    private void UIStretch()
    {
        UIRoot uiRoot = NGUITools.FindInParents<UIRoot>(this.gameObject);
        if(uiRoot.manualHeight > mSprites["h"].height)
        {
            // Each bar moves by half the extra height; for example, a root of 800 and an "h" of
            // 640 move topbg up 80 and buttombg down 80. Nothing moves when the root is not
            // taller.
            float offset = (uiRoot.manualHeight - mSprites["h"].height)*0.5f;

            foreach (UIWidget go in needGoUp)
            {
                Vector3 vec = go.transform.localPosition;
                vec.y += offset;
                go.transform.localPosition = vec;
            }

            foreach (UIWidget go in needGoDown)
            {
                Vector3 vec = go.transform.localPosition;
                vec.y -= offset;
                go.transform.localPosition = vec;
            }
        }
    }

    void Update()
    {

    }
}
