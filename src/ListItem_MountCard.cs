using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One card of the mount carousel (a ring of cards). GoLeft/GoRight move the card into its
/// neighbour's place and then report to Panel_Mount.CardTweenFinish.
/// </summary>
public class ListItem_MountCard : MonoBehaviour
{
    public bool IsNegativeSide = false;
    public ListItem_MountCard leftDirItem;
    public ListItem_MountCard rightDirItem;
    public Share.PetInfo PetInfo;

    public void Init(Share.PetInfo data)
    {
        PetInfo = data;
        Dictionary<string, UILabel> mLabels = UI.GetUIElement<UILabel>(transform);
        Dictionary<string, UISprite> mSprites = UI.GetUIElement<UISprite>(transform);
        mSprites["Icon"].enabled = data != null;
        mLabels["Name"].text = data == null ? string.Empty : data.Name;
        if (data != null)
        {
            UI.UpdateItemIconSprite(mSprites["Icon"], data.AtlasName, data.IconName);
            mLabels["Name"].color = data.QualityColor;
        }
    }

    public void GoLeft()
    {
        StartCoroutine(MoveTo(leftDirItem));
    }

    public void GoRight()
    {
        StartCoroutine(MoveTo(rightDirItem));
    }

    /// <summary>Every card reads its target before any card moves (one frame later).</summary>
    private IEnumerator MoveTo(ListItem_MountCard target)
    {
        Vector3 pos = target == null ? transform.localPosition : target.transform.localPosition;
        yield return null;
        transform.localPosition = pos;
        Panel_Mount panel = NGUITools.FindInParents<Panel_Mount>(gameObject);
        if (panel != null)
            panel.CardTweenFinish();
    }
}
