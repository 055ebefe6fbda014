/*
 * Caches child labels and sprites on Awake and, on OnAvalidate, runs its refresh steps in a fixed
 * order: item lookup first, then icon, owned count, required level and description.
 */
using System.Collections.Generic;
using UnityEngine;

public class ListItem_DungeonItemInfo : MonoBehaviour
{
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    public int ResourceID = 0;

    private void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
    }

    public void OnAvalidate()
    {
        GetItemInfo();
        UpdateIcon();
        UpdateOwnNum();
        UpdateReqLevel();
        UpdateDescription();
    }

    private void GetItemInfo()
    {
    }

    private void UpdateIcon()
    {
    }

    private void UpdateOwnNum()
    {
    }

    private void UpdateReqLevel()
    {
    }

    private void UpdateDescription()
    {
    }
}
