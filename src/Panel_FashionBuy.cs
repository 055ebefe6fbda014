/*
 * Buys diamonds in steps of 500, from 500 up to mMaxNum (10000). UpdateNum shows the amount and a
 * price of 50 per step. On Ok, the price is checked with UI.CheckDiamondEnough, an exchange
 * request is sent with the step count, and the panel hides.
 */
using System.Collections.Generic;
using UnityEngine;


public class Panel_FashionBuy : IPanel
{
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    int mBuyNum = 500;
    int mMaxNum = 10000;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FashionBuy>(this);
        mLabels = UI.GetUIElement<UILabel>(base.transform);
        mSprites = UI.GetUIElement<UISprite>(base.transform);
        UIEventListener.Get(mSprites["Reduce"].gameObject).onClick = OnClickReduce;
        UIEventListener.Get(mSprites["Add"].gameObject).onClick = OnClickAdd;
        UIEventListener.Get(mSprites["MaxBtn"].gameObject).onClick = OnClickMax;
        UIEventListener.Get(mSprites["Ok"].gameObject).onClick = OnClickOk;
        UIEventListener.Get(mSprites["Cancel"].gameObject).onClick = OnClickCancel;
    }

    void UpdateNum()
    {
        mLabels["UseNum"].text = mBuyNum+"/"+mMaxNum;
        // The price is 50 per block of 500. For example, mBuyNum 1500 gives 50 × 3 = 150.
        mLabels["Price1"].text = (50 * (mBuyNum / 500)).ToString();
        mLabels["Price2"].text = mBuyNum.ToString();
    }

    void OnClickReduce(GameObject go)
    {

        // Reducing stops at 500 and adding stops once mMaxNum is reached, so the amount always
        // stays a multiple of 500 within that range.
        if(mBuyNum>500)
        {
            mBuyNum -= 500;
        }
        UpdateNum();
    }
    void OnClickAdd(GameObject go)
    {
        if (mBuyNum < mMaxNum)
        {
            mBuyNum += 500;
        }
        UpdateNum();
    }
    void OnClickMax(GameObject go)
    {
        mBuyNum = mMaxNum;
        UpdateNum();
    }
    public void OnClickOk(GameObject go)
    {
        // The count is parsed back from the label text that UpdateNum writes, so it matches the
        // last price shown.
        int count = int.Parse(mLabels["Price1"].text);
        if (UI.CheckDiamondEnough(count) == false)
            NET.GAME_REQ.Exchang(14, false, mBuyNum / 500);
        SetVisible(false);
    }
    public void OnClickCancel(GameObject go)
    {
        SetVisible(false);
    }
}
