using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One card of the monster handbook carousel (a ring of cards). GoLeft/GoRight move the card into its
/// neighbour's place and then report to Panel_MonsterList.CardTweenFinish.
/// </summary>
public class ListItem_MonsterCard : MonoBehaviour
{
    public bool IsNegativeSide = false;
    public ListItem_MonsterCard leftDirItem;
    public ListItem_MonsterCard rightDirItem;
    public MonsterInfo MonsterInfo;

    public void Init(MonsterInfo data)
    {
        MonsterInfo = data;
        Dictionary<string, UILabel> mLabels = UI.GetUIElement<UILabel>(transform);
        Dictionary<string, UISprite> mSprites = UI.GetUIElement<UISprite>(transform);
        mSprites["Icon"].enabled = data != null;
        mLabels["Name"].text = data == null ? string.Empty : data.monster_name;
        if (data != null)
            mSprites["Icon"].spriteName = data.icon_name;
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
    private IEnumerator MoveTo(ListItem_MonsterCard target)
    {
        Vector3 pos = target == null ? transform.localPosition : target.transform.localPosition;
        yield return null;
        transform.localPosition = pos;
        Panel_MonsterList panel = NGUITools.FindInParents<Panel_MonsterList>(gameObject);
        if (panel != null)
            panel.CardTweenFinish();
    }
}
