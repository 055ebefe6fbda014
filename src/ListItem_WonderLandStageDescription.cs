/*
 * Shows a wonderland stage's rule text. OnInvalidate reads the RuleDescriptionCHS field of the
 * WonderLandText row given by Info.NameID, so Info must be set before it is called.
 */
using UnityEngine;
using System.Collections.Generic;
using DataProperty;

public class ListItem_WonderLandStageDescription : MonoBehaviour
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    DataList mDataList;
    public WLDungeonInfo Info;

    void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(this.transform);
        mSprites = UI.GetUIElement<UISprite>(this.transform);
    }

    public void OnInvalidate()
    {
        Data data = DataListManager.inst.GetData("WonderLandText", Info.NameID);

        string strDescription = data.GetString("RuleDescriptionCHS");

        mLabels["Description"].text = strDescription;
    }
}
