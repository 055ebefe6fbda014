/*
 * Fills a quest-complete popup with a quest name label and sprite name.
 */
using UnityEngine;

public class QuestCompleteUI : MonoBehaviour
{
    public UILabel uiName;
    public UISprite img;

    public void SetUI(string questName, string imgName)
    {
        uiName.text = questName;
        img.spriteName = imgName;
    }
}
