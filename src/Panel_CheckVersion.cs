// Tells that this client version must be updated; its button runs the bound callback.
using UnityEngine;

public class Panel_CheckVersion : IPanel
{
    private UILabel mText;
    private VersionCallback mCallback;

    protected override void OnAwake()
    {
        mText = transform.FindChild("Label_Message").GetComponent<UILabel>();
        UIEventListener.Get(transform.FindChild("Button_Yes").gameObject).onClick = ConfirmClick;
    }

    public void SetMessage(VERSION_MSG_TYPE type, string message)
    {
        mText.text = message;
    }

    public void BindCallback(VersionCallback callback)
    {
        mCallback = callback;
    }

    void ConfirmClick(GameObject go)
    {
        if (mCallback != null) mCallback();
    }
}
