/*
 * Represents one child entry under a rank category, showing its name and a highlight. A click on
 * the background reports the entry's Name and GridName to the callback given in Init and lights
 * the highlight. The parent clears the highlight through Deselect.
 */
using UnityEngine;
using System;

public class ListItem_RankChild : MonoBehaviour
{
    private UILabel mName;
    private UISprite mLight;
    private UISprite mBG;
    private RankNode mInfo;
    private Action<string, string> mOnClickEvent;
    public RankNode Info { get { return mInfo; } }

    private void Awake()
    {
        InitWidgets();
    }
    

    private void InitWidgets()
    {
        mName = transform.FindChild("Label_Name").GetComponent<UILabel>();
        mLight = transform.FindChild("Sprite_Highlight").GetComponent<UISprite>();
        mBG = transform.FindChild("Sprite_BG").GetComponent<UISprite>();
        UIEventListener.Get(mBG.gameObject).onClick = OnItemClick;
        mLight.alpha = 0;
    }

    private void OnItemClick(GameObject obj)
    {
        if (null != mOnClickEvent)
            mOnClickEvent(mInfo.Name, mInfo.GridName);
        // The highlight is lit after the callback, so a parent handler that deselects the other
        // children leaves this one lit.
        mLight.alpha = 1;
    }

    public void Init(RankNode info, System.Action<string, string> clickEvent)
    {
        mInfo = info;
        mName.text = mInfo.CNName;
        mOnClickEvent = clickEvent;
    }

    public void Deselect()
    {
        mLight.alpha = 0;
    }

    public void Select()
    {
        mLight.alpha = 1;
    }
}
