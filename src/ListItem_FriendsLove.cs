/*
 * Shows one row of the heart exchange list. Init writes the name and friendliness bonus, picks one
 * of three button states from IsSendHeart and IsReceiveHeart, then binds Func by checking the
 * sprite name it just set. Receive and send requests go through IFriend with result callbacks that
 * make Panel_Friends rebuild its heart list. Tapping the background requests player details from
 * the server and holds UI.Wait until DetailResult opens the detail panel.
 */
using UnityEngine;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;

public class ListItem_FriendsLove : MonoBehaviour
{
    private Dictionary<string, UILabel> labelDic;
    private Dictionary<string, UISprite> spriteDic;

    private IFriend myInfo;

    /// <summary>
    /// Effect colors are 0–255 RGB values scaled to Unity's 0–1 range, for example redEff is (170,
    /// 65, 54) divided by 255.
    /// </summary>
    private Color redEff = new Color(170f / 255f, 65f / 255f, 54f / 255f);
    private Color greenEff = new Color(63f / 255f, 124f / 255f, 38f / 255f);
    private Color grayEff = new Color(90f / 255f, 90f / 255f, 90f / 255f);

    void Awake()
    {
        this.labelDic = UI.GetUIElement<UILabel>(this.transform);
        this.spriteDic = UI.GetUIElement<UISprite>(this.transform);
    }

    public void Init(IFriend info)
    {
        myInfo = info;

        this.labelDic["Name"].text = info.Name;
        this.labelDic["FriendlyDegree"].text = TEXT.LABEL("FriendlyDegree") + "+" + Friends.FriendDegree;

        // If the friend has sent a heart, the button offers to send one back; otherwise it offers
        // to receive.
        labelDic["Func"].text = info.IsReceiveHeart ? TEXT.LABEL("SendLove") : TEXT.LABEL("ReciveLove");
        // There are three states. When both flags are true the button is gray. When only
        // IsReceiveHeart is true it is green, for sending. When IsReceiveHeart is false it is red,
        // for receiving. For example, IsSendHeart true with IsReceiveHeart false gives red.
        labelDic["Func"].effectColor = (info.IsSendHeart && info.IsReceiveHeart) ? grayEff : info.IsReceiveHeart ? greenEff : redEff;

        spriteDic["Func"].spriteName = (info.IsSendHeart && info.IsReceiveHeart) ? "btn_gray" : info.IsReceiveHeart ? "btn_green" : "btn_red";

        this.spriteDic["Love"].spriteName = "love";

        // The handler is chosen from the sprite name just assigned, so the button's color and its
        // action always match.
        if (spriteDic["Func"].spriteName == "btn_red")
        {
            UIEventListener.Get(this.spriteDic["Func"].gameObject).onClick = OnReceiveClick;
        }
        else if (spriteDic["Func"].spriteName == "btn_green")
        {
            UIEventListener.Get(this.spriteDic["Func"].gameObject).onClick = OnSendClick;
        }
        else
        {
            // A gray button gets no handler and its collider is turned off.
            spriteDic["Func"].collider.enabled = false;
        }

        UIEventListener.Get(this.spriteDic["Bg"].gameObject).onClick = FriendDetail;
    }

    #region 收取爱心
    private void OnReceiveClick(GameObject go)
    {
        UIPanel myPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        // Friends.CanReceiveHeart gates the request; otherwise "ReceiveHeartFail" is shown above
        // the row's panel.
        if (Friends.CanReceiveHeart)
        {
            myInfo.ReceiveHeart(ReceiveHeartResult);
        }
        else
        {
            UI.FloatingBox(TEXT.MESSAGE("ReceiveHeartFail"), myPanel.depth + 2);
        }
    }

    public void ReceiveHeartResult(PKS_ZC_RECEIVE_HEART msg)
    {
        UIPanel myPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        // On SUCCESS the panel gets the friend's name through MsgCoroutine, then rebuilds the
        // heart list. FAILED shows a message, and other results are ignored.
        if (msg.result == PKS_ZC_RECEIVE_HEART.RESULT.SUCCESS)
        {
            Panel_Friends script = UI.GetPanel<Panel_Friends>();
            script.MsgCoroutine(this.myInfo.Name);
            script.isInvalidateHeartList = true;
            script.Invalidate();
        }
        else if (msg.result == PKS_ZC_RECEIVE_HEART.RESULT.FAILED)
        {
            UI.FloatingBox(TEXT.MESSAGE("ReceiveHeartFail"), myPanel.depth + 2);
        }
    }
    #endregion

    #region 显示离线信息
    private void FriendDetail(GameObject go)
    {
        // The wait state is released in DetailResult when the server reply arrives.
        UI.Wait();
        Friends.GetDetail(this.myInfo.Uid, DetailResult);
    }

    private void DetailResult(PKS_ZC_PLAYER_DETAIL_INFO msg)
    {
        UI.ReleaseWait();
        SOUND.PlaySound(SOUND_PATH.BtnClick6);

        Panel_PlayerDetailInfo script = UI.GetPanel<Panel_PlayerDetailInfo>();

        IFriend friend = new Friend(msg);
        script.friend = friend;

        UIPanel myPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        script.SetDepth(myPanel.depth + 2);
        script.SetVisible(true);
    }
    #endregion
    #region 发送爱心
    private void OnSendClick(GameObject go)
    {
        UIPanel myPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        // Friends.CanSendHeart gates the request; otherwise "SendHeartFail" is shown.
        if (Friends.CanSendHeart)
        {
            myInfo.SendHeart(SendLoveResult);
        }
        else
        {
            UI.FloatingBox(TEXT.MESSAGE("SendHeartFail"), myPanel.depth + 2);
        }
    }

    public void SendLoveResult(PKS_ZC_SEND_HEART msg)
    {
        UIPanel myPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        // SUCCESS shows a message with a 600 argument and rebuilds the heart list. DELETED and
        // FAILED show different messages, and FAILED formats the friend's name into the
        // "CantAddAndSend" template.
        if (msg.result == PKS_ZC_SEND_HEART.RESULT.SUCCESS)
        {
            UI.FloatingBox(TEXT.MESSAGE("SendHeartSuccess"), myPanel.depth + 2, default(Color), 600);

            Panel_Friends script = UI.GetPanel<Panel_Friends>();
            script.isInvalidateHeartList = true;
            script.Invalidate();
        }
        else if (msg.result == PKS_ZC_SEND_HEART.RESULT.DELETED)
        {
            UI.FloatingBox(TEXT.MESSAGE("CantAddFriendImmed"), myPanel.depth + 2);
        }
        else if (msg.result == PKS_ZC_SEND_HEART.RESULT.FAILED)
        {
            string content = string.Format(TEXT.MESSAGE("CantAddAndSend"), this.myInfo.Name);
            UI.FloatingBox(content, myPanel.depth + 2);
        }
    }
    #endregion
}
