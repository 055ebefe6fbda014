/*
 * Shows one chat message row and, for family help requests, lets the reader travel to the
 * requester. Init caches the row's labels and sprites by name, picks click handlers from the
 * detail flag, then fills the text through GetSystemText for system messages or GetFamilyText for
 * all others. GetFamilyText parses a help request's map, channel and position into fields.
 * OnClickGoToHelp checks the player's state and asks for confirmation. GotoConfirmCB then hands
 * those stored fields to the family help manager.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using UnityEngine;

using YunvaIM;

using DataProperty;

public class ChatCallMsg : MonoBehaviour
{
    public UISprite CampPrefab;
    public UISprite ImagePrefab;

    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    private MsgBase mInfo;
    private bool mDetailMode = false;
    private UILabel mLabel;

    public MsgBase Info { get { return mInfo; } }

    public void Init(MsgBase info, bool detailMode)
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mInfo = info;
        mDetailMode = detailMode;

        // In detail mode both the content label and the help sprite start the help flow, so the
        // prefab must have a child named "Help". Otherwise a click on the content opens the chat
        // panel.
        if (mDetailMode)
        {
            UIEventListener.Get(mLabels["Content"].gameObject).onClick = OnClickGoToHelp;
            UIEventListener.Get(mSprites["Help"].gameObject).onClick = OnClickGoToHelp;
        }
        else
        {
            UIEventListener.Get(mLabels["Content"].gameObject).onClick = OnClickBG;
        }

        mLabel = mLabels["Content"];

        // Any type other than System goes through the family path.
        if (info.ChatType == DEF_CHAT.Type.System)
        {
            GetSystemText(info);
        }
        else
        {
            GetFamilyText(info);
        }
    }

    Dictionary<string, Vector3> icoPosList = new Dictionary<string, Vector3>();

    string CampIcon1 = "camp1";
    string CampIcon2 = "camp2";
    string HelpIcon = "help_me";
    private int mMapID;
    private int mChannelID;
    private float mPosX;
    private float mPosY;

    void GetSystemText(MsgBase info)
    {
        // The message must be a TextMsgData, or tInfo is null and reading its text fails.
        TextMsgData tInfo = info as TextMsgData;
        mSprites["Camp"].spriteName = string.Empty;

        mLabels["Title"].text = ChatManager.GetTitle_Front(info.ChatType);

        string showStr = tInfo.text;
        // Each placeholder token is replaced wherever it occurs: the first is removed and the
        // other two become localized labels.
        string replaceStr = "%M00";//系统
        string replaceStr1 = "%M01";//招越联盟
        string replaceStr2 = "%M02";//狐精王朝
        if (showStr.Contains(replaceStr))
        {
            showStr = showStr.Replace(replaceStr, string.Empty);
        }
        if (showStr.Contains(replaceStr1))
        {
            showStr = showStr.Replace(replaceStr1, TEXT.LABEL("ZYLM"));
        }
        if (showStr.Contains(replaceStr2))
        {
            showStr = showStr.Replace(replaceStr2, TEXT.LABEL("HJWD"));
        }

        // The content starts where the printed title ends. For example, a title at (10, 0) that
        // prints 60 wide puts the content at (70, 0).
        Vector2 titleSize = NGUIText.CalculatePrintedSize(mLabels["Title"].text);
        mLabels["Content"].text = showStr;

        mLabels["Content"].transform.localPosition = mLabels["Title"].transform.localPosition + new Vector3(titleSize.x, 0, 0);
    }

    void GetFamilyText(MsgBase info)
    {
        TextMsgData tInfo = info as TextMsgData;
        mLabels["Title"].text = ChatManager.GetTitle(info.ChatType);

        Data familyData = DataListManager.inst.GetData("Announce", "family_help");

        string f_help = familyData.GetString("dec");

        // A help request is colon separated: text, map, channel, x, y. For example, "Help
        // me:1001:2:35.5:-12.25" gives map 1001, channel 2 and position (35.5, -12.25). The floats
        // use the invariant culture, so "." is the decimal mark in any locale.
        string[] str = tInfo.text.Split(':');

        // The checks short-circuit in order, so a field before the first failing parse keeps its
        // newly parsed value. A text with fewer than five parts, or one without the configured
        // help phrase, is shown as plain text.
        if (tInfo.text.Contains(f_help) && str.Length >= 5
            && int.TryParse(str[1], out mMapID)
            && int.TryParse(str[2], out mChannelID)
            && float.TryParse(str[3], NumberStyles.Float, CultureInfo.InvariantCulture, out mPosX)
            && float.TryParse(str[4], NumberStyles.Float, CultureInfo.InvariantCulture, out mPosY))
        {

            // Only the first part is shown, tinted with NGUI colour markup, and placed at a fixed
            // offset from the help icon.
            mLabels["Content"].text = "[52483c]" + str[0] + "[-]";
            mSprites["Help"].gameObject.SetActive(true);
            mLabels["Content"].transform.localPosition = mSprites["Help"].transform.localPosition + new Vector3(51, 8, 0);
        }
        else
        {
            mLabels["Content"].text = tInfo.text;
            Vector2 size = NGUIText.CalculatePrintedSize(mLabels["Title"].text);

            mSprites["Help"].gameObject.SetActive(false);
            mLabels["Content"].transform.localPosition = mLabels["Title"].transform.localPosition + new Vector3(size.x, 0, 0);
        }

        // The timestamp is a sibling found by name under the parent, so the row must be parented
        // next to a "TimeStamp" label. Only this path sets it.
        mSprites["Camp"].spriteName = string.Empty;
        (transform.parent.Find("TimeStamp").GetComponent(typeof(UILabel)) as UILabel).text = info.RecTime.ToString("HH:mm");

    }

    /// <summary>
    /// The checks run in order: own message, then dungeon, then family rank. Each failing check
    /// ends the click before any confirmation box.
    /// </summary>
    void OnClickGoToHelp(GameObject go)
    {
        if (mInfo.playerInfo.NickName == PLAYER.CurrentActorInfo.name)
            return;//不能自己互助自己

        if (PLAYER.IsInDungeon)
        {
            UI.FloatingBox(TEXT.MESSAGE("FamilyHelpInDungeon"));//在副本中无法前往互助
            return;
        }

        // Rank values DEF_FAMILY.TitleNormal and 4 are both refused.
        if (FamilyManager.Inst.RealTimeTitle == DEF_FAMILY.TitleNormal || FamilyManager.Inst.RealTimeTitle == 4)
        {
            UI.FloatingBox(TEXT.MESSAGE("FamilyHelpLimit"));//需要成为家族成员前往互助
            return;
        }

        string boxText = TEXT.MESSAGE("ConfirmGoToHelp");
        UI.MessageBoxInfo1(boxText, "MESSAGE_YES", "MESSAGE_NO", false, "UI_Overstory", GotoConfirmCB);
    }

    /// <summary>
    /// Uses the map, channel and position stored by GetFamilyText, then hides the chat panel once
    /// travel has started.
    /// </summary>
    void GotoConfirmCB(bool isYes)
    {
        if (isYes)
        {
            FamilyManager.Inst.Help.SetInfo(mMapID, mChannelID, mPosX, mPosY);
            FamilyManager.Inst.Help.GoToHelp();
            UI.GetPanel<Panel_ChatAbove>().SetVisible(false);
        }
    }

    /// <summary>
    /// Opens the chat panel on the camp channel when the function-visibility condition passes, and
    /// on the all channel otherwise.
    /// </summary>
    void OnClickBG(GameObject go)
    {
        Panel_ChatAbove panel = UI.GetPanel<Panel_ChatAbove>();

        if (Util.Verification.Verify(ConditionType.FUNCTION_VISIABLE_CONDITION,PLAYER.CurrentActor ) != true)//没开通公会
        {
            panel.Show(true, DEF_CHAT.Type.All);//显示世界频道
        }
        else
        {
            panel.Show(true, DEF_CHAT.Type.Camp);//显示公会频道
        }
    }
}
