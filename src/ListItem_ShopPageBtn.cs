/*
 * A shop page tab whose button sprite flips between enable and disable on each Toggle; Init must
 * run first because it loads the sprites.
 */
using UnityEngine;

using System.Collections.Generic;

public class ListItem_ShopPageBtn : MonoBehaviour {

    private const string spriteName = "btn_type1_enable";
    private const string enableSpriteName = "btn_type1_enable";

    Dictionary<string, UISprite> sprites;
    UILabel label;

    private bool isEnable = false;

    public void Init(string btnName) {
        sprites = UI.GetUIElement<UISprite>(transform);
        label = GetComponentInChildren<UILabel>();
        sprites["btn"].spriteName = "btn_type1_disable";
        label.text = btnName;
    }

    /// <summary>
    /// Init sets the disabled sprite but does not reset isEnable, so toggling resumes from the
    /// stored flag.
    /// </summary>
    public void Toggle() {
        isEnable = !isEnable;
        if (isEnable) {
            sprites["btn"].spriteName = "btn_type1_enable";
            
        }
        else {
            sprites["btn"].spriteName = "btn_type1_disable";
        }

    }
}
