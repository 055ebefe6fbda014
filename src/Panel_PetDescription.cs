using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The help sheet inside a panel (pet tree, forge, monster cards): a title and a text, closed by
/// its button.
/// </summary>
public class Panel_PetDescription : MonoBehaviour
{
    private IPanel parentPanel;
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    public void Init(IPanel parentPanel)
    {
        this.parentPanel = parentPanel;
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseClick;
        gameObject.SetActive(false);
    }

    public void Open(string title, string text)
    {
        gameObject.SetActive(true);
        mLabels["Title"].text = title;
        mLabels["Text"].text = text;
    }

    private void OnCloseClick(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick1);
        gameObject.SetActive(false);
    }
}
