/*
 * Base for rank list pages. Awake caches the page's labels, sprites, grid, bottom own-entry bar
 * and its texture, then hides the bar. Subclasses override Init, Refresh, Select and Deselect.
 */
using UnityEngine;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;

public class ListItem_RankItem : MonoBehaviour
{
    public string Param;

    protected Dictionary<string, UILabel> mLabels;
    protected Dictionary<string, UISprite> mSprites;
    protected UIGrid grid;
    protected Transform bottom;

    protected UITexture myTexture;

    private void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        grid = transform.Find("Grid").GetComponent<UIGrid>();
        bottom = transform.Find("Bottom");
        myTexture = bottom.Find("Texture").GetComponent<UITexture>();
        bottom.gameObject.SetActive(false);
    }

    public virtual void Init()
    { }

    public virtual void Refresh()
    { }

    public virtual void Deselect()
    {
        // Returns the bar under this item, so it is hidden along with the page.
        bottom.transform.parent = transform;
    }

    public virtual void Select(string parent, string child)
    {
        // Moves the bar two levels up so it stays visible outside the scrolling content while this
        // page is selected.
        bottom.transform.parent = transform.parent.parent;
    }
}
