/*
 * One row of the world boss damage ranking. Init shows the rank (a medal for the top three,
 * otherwise a number), the damage with its share of the total, and the camp icon. The add-friend
 * button appears only for other players who are not already friends; for them a new Friend object
 * is kept so the button can send a request. AddFriendResult turns the server's reply into a
 * floating message above the enclosing panel.
 */
using UnityEngine;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;


public class ListItem_WorldBossRes : MonoBehaviour {
    private Dictionary<string, UILabel> labelDic;
    private Dictionary<string, UISprite> spriteDic;
    private IFriend myInfo;
    private Dictionary<string, Color> colorDic = new Dictionary<string, Color>();

    void Awake() {
        labelDic = UI.GetUIElement<UILabel>(transform);
        spriteDic = UI.GetUIElement<UISprite>(transform);
        UIEventListener.Get(spriteDic["Praise"].gameObject).onClick = OnPraiseBtnClick;
        UIEventListener.Get(spriteDic["AddFriend"].gameObject).onClick = OnAddFriendBtnClick;
    }

    public void Init(PKS_ZC_DAMAGE_RANK r, int allDamage) {
        labelDic["Name"].text = r.name;
        // Ranks 1 to 3 show the matching medal sprite and hide the numeric label; rank 4 and above
        // show the number.
        if (r.rank < 4) {
            labelDic["RankValue"].enabled = false;
            spriteDic["Rank1"].enabled = r.rank == 1;
            spriteDic["Rank2"].enabled = r.rank == 2;
            spriteDic["Rank3"].enabled = r.rank == 3;
        }
        else {
            labelDic["RankValue"].enabled = true;
            labelDic["RankValue"].text = r.rank.ToString();
        }
        // The share is truncated to an integer percent: 2500 of 10000 gives 25, and 999 of 10000
        // gives 9.
        int percent = (int)((float)r.damage / (float)allDamage * 100f);
        labelDic["Damage"].text = TEXT.LABEL("MakeHurt") + UI.CoinFormat(r.damage) + "(" + percent + "%)";
        // The player's own row never shows add friend. For others, myInfo is the existing friend,
        // or a new Friend for the uid when none exists.
        if (r.uid == PLAYER.current_character_uid)
            spriteDic["AddFriend"].gameObject.SetActive(false);
        else {
            myInfo = Friends.GetFriend(r.uid);
            spriteDic["AddFriend"].gameObject.SetActive(myInfo == null);
            if (myInfo == null)
                myInfo = new Friend(r.uid);
        }
        // Camp 1 uses the zylm sprite; any other value uses hjwd.
        spriteDic["Camp"].spriteName = r.camp == 1 ? "zylm" : "hjwd";
        spriteDic["Praise"].gameObject.SetActive(false);
    }
    void OnPraiseBtnClick(GameObject go) {
        string msg = string.Format(TEXT.MESSAGE("PraisePlayer"), 10);
        UI.MessageBox_YesNo(msg, "MESSAGE_YES", "MESSAGE_NO", MsgBoxCallback);
    }

    void MsgBoxCallback(bool isYes) {
        if (isYes) {
        }
    }

    void OnAddFriendBtnClick(GameObject go) {
        myInfo.AddFriend(AddFriendResult);
    }
    public void AddFriendResult(PKS_ZC_ADD_FRIEND msg) {
        UIPanel parentPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (msg.result == PKS_ZC_ADD_FRIEND.Result.SUCCESS) {
            // Messages are drawn two depth levels above the parent panel so they appear over the
            // list.
            UI.FloatingBox(TEXT.MESSAGE("AddFriendSuccess"), parentPanel.depth + 2, default(Color), 400, "UI");
        } else if (msg.result == PKS_ZC_ADD_FRIEND.Result.FAILED) {
            // A FAILED result shows the full-list message only when more than 50 friends are held;
            // otherwise nothing is shown.
            if (Friends.allFriends.Count > 50)
                UI.FloatingBox(TEXT.MESSAGE("FriendFull"), parentPanel.depth + 2, default(Color), 400, "UI");
        } else if (msg.result == PKS_ZC_ADD_FRIEND.Result.DELETED) {
            UI.FloatingBox(TEXT.MESSAGE("CantAddFriendImmed"), parentPanel.depth + 2, default(Color), 400, "UI");
        }
    }

}
