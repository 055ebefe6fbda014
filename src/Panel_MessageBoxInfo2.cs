/*
 * Fills a purchase prompt that is laid out in advance. When buying is allowed, it shows two
 * currency icons, coloured prices and an arrow. Otherwise it shows that the buy count is used up.
 * Init activates the object, collects named labels and sprites through UI.GetUIElement, and
 * finally leaves exactly one of CoinGroup and VIPGroup active. OnYes and OnNo pass the answer to
 * the bound callback and then deactivate the object instead of destroying it, so a later Init can
 * show it again.
 */
using System.Collections.Generic;
using UnityEngine;

public class Panel_MessageBoxInfo2 : MonoBehaviour
{
    /// <summary>
    /// Rebuilt by every Init; the dictionary indexer throws KeyNotFoundException if a name used
    /// below is absent.
    /// </summary>
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    GameObject coinGroup, VIPGroup;

    MessageCallback_YesNo m_callback_yesno = null;

    public void Init(string message, string message1, string icon1, string icon2, int price1, int price2, bool isCanBuy)
    {
        this.gameObject.SetActive(true);
        coinGroup = transform.Find("CoinGroup").gameObject;
        VIPGroup = transform.Find("VIPGroup").gameObject;

        // Both groups are on while elements are gathered and filled; the final SetActive calls
        // keep only the matching one.
        coinGroup.SetActive(true);
        VIPGroup.SetActive(true);

        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        mLabels["Message"].text = message;
        mLabels["Message1"].text = message1;

        if (isCanBuy)
        {
            mSprites["Coin1"].spriteName = icon1;
            mSprites["Coin2"].spriteName = icon2;
            mSprites["Arrow"].spriteName = GetArrowImg(icon2);
            mLabels["Price1"].text = price1.ToString();
            mLabels["Price1"].color = GetIconColor(icon1);
            // The outline/effect colour matches the text colour, both taken from the icon name.
            mLabels["Price1"].effectColor = GetIconColor(icon1);

            mLabels["Price2"].text = price2.ToString();
            mLabels["Price2"].color = GetIconColor(icon2);
            mLabels["Price2"].effectColor = GetIconColor(icon2);

            UISpriteData tempData;
            tempData = mSprites["Coin1"].atlas.GetSprite(icon1);
            tempData = mSprites["Coin2"].atlas.GetSprite(icon2);

            mLabels["Yes"].text = TEXT.LABEL("OK");
        }
        else
        {
            mLabels["Msg1"].text = TEXT.LABEL("BuyCntUseUp");
            mLabels["Msg2"].text = TEXT.LABEL("GetMoreBuyCnt");
            // Turns off the Yes label's UI_Label component before its text is written directly.
            mLabels["Yes"].GetComponent<UI_Label>().enabled = false;
            mLabels["Yes"].text = TEXT.LABEL("CheckAuthority");
        }

        coinGroup.SetActive(isCanBuy);
        VIPGroup.SetActive(!isCanBuy);
    }

    /// <summary>
    /// "Virtue" gives arrow3; every other name, "IQ" included, gives arrow1.
    /// </summary>
    private string GetArrowImg(string icon)
    {
        string rtnVal = "arrow1";

        switch (icon)
        {
            case "Virtue":
                rtnVal = "arrow3";
                break;
            case "IQ":
                rtnVal = "arrow1";
                break;
            default:
                break;
        }

        return rtnVal;

    }

    /// <summary>
    /// Keys are currency sprite names; any name not listed gets COLOR.Coin_DefaultColor.
    /// </summary>
    private Color GetIconColor(string icon)
    {
        switch (icon)
        {
            case "Glod":
                return COLOR.Coin_GlodColor;
            case "diamond":
                return COLOR.Coin_diamondColor;
            case "fashion":
                return COLOR.Coin_FashionColor;
            case "Physical":
                return COLOR.Coin_PhysicalColor;
            case "Virtue":
                return COLOR.Coin_VirtueColor;
            case "IQ":
                return COLOR.Coin_IqColor;
            default:
                break;
        }
        return COLOR.Coin_DefaultColor;
    }

    public void BindCallback(MessageCallback_YesNo callback)
    {
        m_callback_yesno = callback;
    }

    public void OnYes()
    {
        if (m_callback_yesno != null)
        {
            m_callback_yesno(true);
        }

        // Deactivated, not destroyed, so the same instance can be shown again by Init.
        this.gameObject.SetActive(false);
    }

    public void OnNo()
    {
        if (m_callback_yesno != null)
        {
            m_callback_yesno(false);
        }

        this.gameObject.SetActive(false);
    }
}
