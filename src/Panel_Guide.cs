using UnityEngine;

// The tutorial guide's screen (missing from the tree): the step's text, and a circle on the object to tap.
public class Panel_Guide : IPanel
{
    UILabel mText;
    GameObject mPointer;

    protected override void OnAwake()
    {
        mText = transform.FindChild("Label_Text").GetComponent<UILabel>();
    }

    public void Show(string text, Transform target)
    {
        mText.text = text;
        if (mPointer != null) Destroy(mPointer);
        mPointer = target != null ? CreateEff("Effect/Guide/UI_effect_Circle_100", target) : null;
        SetVisible(true, false);
    }

    public void Close()
    {
        if (mPointer != null) Destroy(mPointer);
        SetVisible(false, false);
    }
}
