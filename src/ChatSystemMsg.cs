/*
 * Shows one system message as a sized bubble. Awake finds the background, text, timestamp and
 * title children by name, so it must run before Init. Init swaps the placeholder tokens, fills the
 * labels and resizes the background around the text.
 */
using System;


using UnityEngine;

using YunvaIM;

using DataProperty;

public class ChatSystemMsg : MonoBehaviour
{
    private UISprite mBG;
    private UILabel mLabel;
    private UILabel mTimestamp;
    private UILabel mTitle;

    private void Awake()
    {
        mBG = transform.FindChild("BG").GetComponent<UISprite>();
        mLabel = transform.FindChild("Text").GetComponent<UILabel>();
        mTimestamp = transform.FindChild("TimeStamp").GetComponent<UILabel>();
        mTitle = transform.FindChild("Title").GetComponent<UILabel>();
    }

    public void Init(string title, string str, DateTime time)
    {
        string replaceStr = "%M00";
        string replaceStr1 = "%M01";//招越联盟
        string replaceStr2 = "%M02";//狐精王朝
        if (str.Contains(replaceStr))
        {
            str = str.Replace(replaceStr, TEXT.LABEL(string.Empty));
        }
        if (str.Contains(replaceStr1))
        {
            str = str.Replace(replaceStr1, TEXT.LABEL("ZYLM"));
        }
        if (str.Contains(replaceStr2))
        {
            str = str.Replace(replaceStr2, TEXT.LABEL("HJWD"));
        }

        mLabel.text = str;
        mTimestamp.text = time.ToString("HH:mm");
        mTitle.text = title;

        // The background adds 25 to the width and 20 to the height of the label's size after the
        // text is set. For example, a 200×40 label gives a 225×65 background.
        mBG.width = mLabel.width + 25;
        mBG.height = mLabel.height + 20;
    }
}
