// An NPC or story line (Message row key), closed by a tap.
using UnityEngine;

public class Panel_Dialog : IPanel
{
    private UILabel mText;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Dialog>(this);
        mText = transform.FindChild("Label_Text").GetComponent<UILabel>();
        UIEventListener.Get(transform.FindChild("Sprite_Mask").gameObject).onClick += go => SetVisible(false);
    }

    public void BindDialog(string key)
    {
        string text = TEXT.MESSAGE(key);
        mText.text = string.IsNullOrEmpty(text) ? key : text;
    }
}
