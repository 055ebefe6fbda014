/*
 * Shows a shop timeout tip with the "GoodsTimeoutTip" message formatted with Param, and hides it
 * once During seconds, 5 by default, have passed. Clicking the tip hides it and opens the shop
 * panel, initialised with 15.
 */
using UnityEngine;

public class ListItem_ShopTip : MonoBehaviour
{
    public float During = 5f;

    public string Param;
    private UISprite mBG;
    private UILabel mLabel;
    private System.DateTime mStartTime;

    void Awake()
    {
        mBG = transform.FindChild("BG").GetComponent<UISprite>();
        mLabel = transform.FindChild("Label").GetComponent<UILabel>();
        UIEventListener.Get(mBG.gameObject).onClick = OnBGClick;
    }

    void OnEnable()
    {
        mLabel.text = string.Format(TEXT.MESSAGE("GoodsTimeoutTip"), Param);
        mStartTime = System.DateTime.Now;
    }

    void Update()
    {
        var sub = System.DateTime.Now - mStartTime;
        if (sub.TotalSeconds > During)
            gameObject.SetActive(false);
    }
    public void SetParam(string param)
    {
        Param = param;
        // Awake has not run if the object was never active, so the label is looked up here.
        if(mLabel == null)
            mLabel = transform.FindChild("Label").GetComponent<UILabel>();
        mLabel.text = string.Format(TEXT.MESSAGE("GoodsTimeoutTip"), param);
        mStartTime = System.DateTime.Now;
        // Param is set before activation, so OnEnable formats the same text again and restarts the
        // timer.
        gameObject.SetActive(true);
    }

    public void OnBGClick(GameObject obj)
    {
        gameObject.SetActive(false);

        Panel_ShopSystem PanelShop = UI.GetPanel<Panel_ShopSystem>();
        PanelShop.Init(15);
        PanelShop.SetVisible(true, false);
    }
}
