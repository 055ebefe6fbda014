/*
 * A row in the family practice list. Init shows the entry's name, level and an indexed tip. A
 * click asks the practice panel to select this entry. SetSelect shows or hides the row's highlight
 * sprite.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class ListItem_FamilyPractice : MonoBehaviour
{
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites; 

    private PracticeInfo mInfo;
    public PracticeInfo Info { get { return mInfo; } }

    private void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        UIEventListener.Get(mSprites["Bg"].gameObject).onClick = OnItemClick;
    }

    void OnItemClick(GameObject obj)
    {
        Panel_FamilyPractice panel = UI.GetPanel<Panel_FamilyPractice>();
        panel.SetSelect(mInfo);
    }

    public void Init(PracticeInfo info)
    {
        mInfo = info;
        mLabels["Name"].text = mInfo.Name;
        mLabels["Level"].text = "Lv" + mInfo.Level;
        // The tip key is built from the entry index, so Index 2 reads the label
        // "FamilyPracticeTip2".
        mLabels["Tip"].text = TEXT.LABEL("FamilyPracticeTip" + info.Index);
    }

    public void SetSelect(bool enable)
    {
        mSprites["Select"].gameObject.SetActive(enable);
    }
}
