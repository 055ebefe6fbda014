// The project's Panel_GoddessPool (missing from the tree): the goddess pool window, showing
// GoddessPool's texts; its button deposits or collects (GoddessPool.Get), close ends the pool.
using UnityEngine;

public class Panel_GoddessPool : IPanel
{
    UILabel mText1, mText2, mText3, mBtn, mCoin;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_GoddessPool>(this);
        mText1 = transform.Find("Label_Text1").GetComponent<UILabel>();
        mText2 = transform.Find("Label_Text2").GetComponent<UILabel>();
        mText3 = transform.Find("Label_Text3").GetComponent<UILabel>();
        mCoin = transform.Find("Label_Coin").GetComponent<UILabel>();
        mBtn = transform.Find("Sprite_Btn/Label_Btn").GetComponent<UILabel>();
        UIEventListener.Get(transform.Find("Sprite_Btn").gameObject).onClick = OnBtnClick;
        UIEventListener.Get(transform.Find("Sprite_Close").gameObject).onClick = OnCloseClick;
    }

    protected override void OnOpen()
    {
        OnInvalidate();
    }

    protected override void OnInvalidate()
    {
        if (GoddessPool.curData == null)
            return;
        mText1.text = GoddessPool.Text1;
        mText2.text = GoddessPool.Text2;
        mText3.text = GoddessPool.Text3;
        mCoin.text = GoddessPool.CurCoin;
        mBtn.text = GoddessPool.BtnText;
    }

    public void PlayGeteff()
    {
        SOUND.PlaySound(SOUND_PATH.GetReward);
        OnInvalidate();
    }

    void OnBtnClick(GameObject go)
    {
        GoddessPool.Get();
    }

    void OnCloseClick(GameObject go)
    {
        SetVisible(false);
    }
}
