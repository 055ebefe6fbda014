using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One pet of a tree node in the illusion (evolution) row: held pets are lit, the next one can be
/// evolved into.
/// </summary>
public class ListItem_PetHuanHua : MonoBehaviour
{
    public IPetInfo petInfo;
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    public void Init(IPetInfo petInfo)
    {
        this.petInfo = petInfo;
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mLabels["Name"].text = petInfo.Name;
        mSprites["Icon"].color = petInfo.IsHave ? Color.white : Color.gray;
        mSprites["Select"].enabled = false;
    }

    public void Select()
    {
        mSprites["Select"].enabled = true;
        mSprites["Icon"].color = Color.white;
        UIToggle tog = GetComponent<UIToggle>();
        if (tog != null)
            tog.value = true;
    }
}
