/*
 * Single-button notice: Init sets the message, and the Yes button, wired in OnAwake, hides the
 * panel through SetVisible.
 */
using UnityEngine;

public class Panel_MessageConfirm : IPanel
{
    private UILabel mText;
    private Transform mBtn;

    protected override void OnAwake()
    {
        mText = transform.FindChild("Label_Message").GetComponent<UILabel>();
        mBtn = transform.FindChild("Button_Yes");
        UIEventListener.Get(mBtn.gameObject).onClick = ConfirmClick;
    }

    public void ConfirmClick(GameObject go)
    {
        SetVisible(false, false);
    }

    public void Init(string message)
    {
        mText.text = message;
    }
}
