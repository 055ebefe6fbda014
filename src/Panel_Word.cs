/*
 * A simple message panel: Init writes the given text into the Label_Message label, and clicking
 * the button sprite hides the panel through SetVisible.
 */
using UnityEngine;

public class Panel_Word : IPanel
{
    UILabel mText;
    UISprite mBtn;

    public Panel_Word() : base()
    {
    }

    protected override void OnAwake()
    {
        mText = transform.FindChild("Label_Message").GetComponent<UILabel>();
        mBtn = transform.FindChild("Button/Sprite_Btn").GetComponent<UISprite>();
        UIEventListener.Get(mBtn.gameObject).onClick += OnBtnClick;
    }
    void OnBtnClick(GameObject go)
    {
        SetVisible(false, false);
    }

    public void Init(string message)
    {
        mText.text = message;
    }
}
