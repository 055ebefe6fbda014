/*
 * Drives one row of a friends list. Awake caches the row's labels and sprites and records their
 * starting colors. Init then fills in the name, level, power and a job-based face texture from an
 * IFriend, and picks a layout by type: type 1 shows the send-heart button and a lover badge, and
 * type 2 shows an add-friend button. Switch later re-skins the shared Func and Fight buttons for
 * heart, delete or chat modes by rebinding their click handlers. Server replies arrive through
 * result callbacks that gray out buttons or ask Panel_Friends to rebuild its lists.
 */
using UnityEngine;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;

public class ListItem_Friends : MonoBehaviour
{
    private Dictionary<string, UILabel> labelDic;
    private Dictionary<string, UISprite> spriteDic;
    private Dictionary<string, Color> colorDic = new Dictionary<string, Color>();
    private UITexture myTexture;

    private int type;
    private IFriend myInfo;

    void Awake()
    {
        // Later code indexes these dictionaries with strings such as "Func", "Fight", "Bg" and
        // "Time". The row prefab must supply elements under those keys, or the indexer throws
        // KeyNotFoundException.
        this.labelDic = UI.GetUIElement<UILabel>(transform);
        this.spriteDic = UI.GetUIElement<UISprite>(transform);
        // A child named "Texture" must exist. Find returns null otherwise, and the GetComponent
        // call then throws.
        this.myTexture = this.transform.Find("Texture").GetComponent<UITexture>();

        // This must run after both dictionaries and myTexture are filled, because it reads all
        // three.
        SaveWidgetColor();
    }

    private void SaveWidgetColor()
    {
        foreach (UISprite mv in spriteDic.Values)
        {
            // Dictionary.Add throws on a duplicate key, so a sprite, label or texture sharing a
            // name with another widget stops Awake at this point.
            this.colorDic.Add(mv.name, mv.color);
        }

        foreach (UILabel mv in labelDic.Values)
        {
            this.colorDic.Add(mv.name, mv.color);
        }

        this.colorDic.Add(myTexture.name, myTexture.color);
    }

    #region 初始化列表项
    /// <summary>
    /// Only type values 1 and 2 get a layout here. Any other value still binds the background click
    /// and applies the online/offline coloring.
    /// </summary>
    public void Init(int type, IFriend info)
    {
        myInfo = info;

        // Rows can be initialized again, so a lover badge left by an earlier Init is removed
        // first. Destroy only takes effect at the end of the frame, so the badge is detached first
        // to drop it from the hierarchy at once.
        Transform oldLoverIcon = transform.Find("loverIcon");
        if (oldLoverIcon != null)
        {
            oldLoverIcon.parent = null;
            Destroy(oldLoverIcon.gameObject);
        }

        // The material path is "hud_face_" plus the "type" string of the Job data row for JobId.
        // The `as` cast leaves the material null if the loaded asset is not a Material.
        this.myTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/hud_face_" + DataProperty.DataListManager.inst.GetData("Job", myInfo.JobId).GetString("type"), typeof(Material)) as Material;

        this.labelDic["Name"].text = myInfo.Name;
        this.labelDic["Level"].text = "Lv" + myInfo.Level;
        this.labelDic["Power"].text = TEXT.LABEL("BattlePower") + ":" + myInfo.Power;

        if (type == 1)
        {
            // The text is the last-login value followed by the "OffLine" label. SetWidgetColor
            // later hides it for friends who are online.
            labelDic["Time"].text = myInfo.LastLoginTime + TEXT.LABEL("OffLine");

            EnableHeart();

            WeddingManager.LoverInfo loverInfo = WeddingManager.inst.GetLoverInfo();
            if (loverInfo != null)
            {
                // The badge is added only when lover info exists and this row's Uid equals the
                // lover's Uid.
                if (info.Uid == loverInfo.loverUid)
                {
                    // The badge is named "loverIcon" so the next Init finds and destroys it. It
                    // borrows the Func sprite's atlas and sits at local (23.5, 20), sized 55x55 at
                    // depth 20.
                    GameObject loverIcon = new GameObject();
                    loverIcon.name = "loverIcon";
                    loverIcon.transform.parent = transform;

                    UISprite lover = loverIcon.AddComponent<UISprite>();
                    lover.atlas = this.spriteDic["Func"].atlas;
                    lover.spriteName = "lover_icon";
                    lover.transform.localPosition = new Vector3(23.5f, 20f, 0f);
                    lover.transform.localScale = Vector3.one;
                    lover.SetDimensions(55, 55);
                    lover.depth = 20;
                }
            }
        }
        else if (type == 2)
        {
            // A non-friend row hides the heart icon and the time, shows the AddFriend label and
            // makes Func clickable for adding.
            this.spriteDic["FuncIco"].enabled = false;
            this.labelDic["AddFriend"].enabled = true;
            this.labelDic["Chat"].enabled = false;
            this.labelDic["Time"].enabled = false;

            spriteDic["Func"].collider.enabled = true;
            UIEventListener.Get(this.spriteDic["Func"].gameObject).onClick = AddFriend;
            UIEventListener.Get(this.spriteDic["Fight"].gameObject).onClick = OnFightClick;
        }

        // Tapping the background opens the detail view for every row type.
        UIEventListener.Get(this.spriteDic["Bg"].gameObject).onClick = FriendDetail;
        SetWidgetColor(myInfo.IsLogin);
    }
    #endregion

    #region Switch 切换,详细信息
    /// <summary>
    /// The Func button follows IsSendHeart. When no heart has been sent it is orange with a "love"
    /// icon and clickable. When one has been sent it is gray with "love_gray" and its collider is
    /// off, so taps are ignored.
    /// </summary>
    private void EnableHeart()
    {
        this.spriteDic["Fight"].enabled = true;
        this.spriteDic["FightIco"].enabled = true;
        this.spriteDic["FuncIco"].enabled = true;
        this.labelDic["AddFriend"].enabled = false;
        this.labelDic["Chat"].enabled = false;

        spriteDic["FuncIco"].spriteName = !myInfo.IsSendHeart ? "love" : "love_gray";
        spriteDic["Func"].spriteName = !myInfo.IsSendHeart ? "btn_orange" : "btn_gray";
        spriteDic["Func"].collider.enabled = !myInfo.IsSendHeart;

        UIEventListener.Get(this.spriteDic["Func"].gameObject).onClick = OnSendLoveClick;
        UIEventListener.Get(this.spriteDic["Fight"].gameObject).onClick = OnFightClick;
        
    }

    /// <summary>
    /// In delete mode Fight and its icon are hidden, and Func turns red with a "del" icon. Func is
    /// always clickable here and opens the removal confirmation.
    /// </summary>
    private void EnableDelete()
    {
        this.spriteDic["Fight"].enabled = false;
        this.spriteDic["FightIco"].enabled = false;
        this.spriteDic["FuncIco"].enabled = true;
        this.labelDic["AddFriend"].enabled = false;
        this.labelDic["Chat"].enabled = false;

        spriteDic["FuncIco"].spriteName = "del";
        spriteDic["Func"].collider.enabled = true;
        spriteDic["Func"].spriteName = "btn_red";
        UIEventListener.Get(this.spriteDic["Func"].gameObject).onClick = RemoveFriend;
         
    }

    /// <summary>
    /// Chat mode keeps the Fight sprite but hides its icon and shows the Chat label. The Fight
    /// button's click goes to OnChatClick instead of OnFightClick, while Func keeps the
    /// heart-button rules.
    /// </summary>
    private void EnableChat()
    {
        this.spriteDic["Fight"].enabled = true;
        this.spriteDic["FightIco"].enabled = false;
        this.spriteDic["FuncIco"].enabled = true;
        this.labelDic["AddFriend"].enabled = false;
        this.labelDic["Chat"].enabled = true;

        spriteDic["FuncIco"].spriteName = !myInfo.IsSendHeart ? "love" : "love_gray";
        spriteDic["Func"].spriteName = !myInfo.IsSendHeart ? "btn_orange" : "btn_gray";
        spriteDic["Func"].collider.enabled = !myInfo.IsSendHeart;

        UIEventListener.Get(this.spriteDic["Func"].gameObject).onClick = OnSendLoveClick;
        UIEventListener.Get(this.spriteDic["Fight"].gameObject).onClick = OnChatClick;
       
    }

    /// <summary>
    /// 1 selects heart mode, 3 delete mode and 4 chat mode. Any other value, including 2, leaves
    /// the row as it is.
    /// </summary>
    public void Switch(int type)
    {
        if (type == 1)
        {
            EnableHeart();
        }
        else if (type == 3)
        {
            EnableDelete();
        }
        else if (type == 4)
        {
            EnableChat();
        }
    }
    #endregion

    private void OnChatClick(GameObject go)
    {
        SOUND.PlaySound("Sound/system/button_pick_up");
        // Both friend panels are hidden before the chat panel opens on the Camp channel with this
        // friend as the target.
        UI.HidePanel<Panel_Friends>();
        UI.HidePanel<Panel_FriendsInfo>();

        Panel_ChatAbove panel = UI.GetPanel<Panel_ChatAbove>();
        panel.Show(true, DEF_CHAT.Type.Camp);

        YunvaIM.ChatPlayer chatPlayer = new YunvaIM.ChatPlayer(0);
        // The head icon uses the same "hud_face_" plus job-type naming as the row's face texture.
        chatPlayer.HeadIcon = "hud_face_" + DataProperty.DataListManager.inst.GetData("Job", myInfo.JobId).GetString("type");
        chatPlayer.IsMySelf = false;
        chatPlayer.Level = myInfo.Level.ToString();
        chatPlayer.NickName = myInfo.Name;
        chatPlayer.GameUID = myInfo.Uid.ToString();
        chatPlayer.YunvaId = PLAYER.GetChatID(myInfo.Uid);

        panel.SetTargetFriend(chatPlayer);
    }

    private void OnFightClick(GameObject go)
    {
        // When this Verify check fails, a "Function_Closed" message is shown two depths above the
        // row's panel and no fight is requested.
        if (!Util.Verification.Verify(50, PLAYER.CurrentActor, null))
        {
            UIPanel myPanel = NGUITools.FindInParents<UIPanel>(gameObject);
            UI.FloatingBox(TEXT.MESSAGE("Function_Closed"), myPanel.depth + 2);

            return;
        }

        // A fight is rejected when the friend is 10 or more levels above, or 15 or more levels
        // below, the current actor. For example, at level 30 only friends at levels 16 to 39 can
        // be challenged.
        if (myInfo.Level >= PLAYER.CurrentActorInfo.level + 10 ||
            myInfo.Level <= PLAYER.CurrentActorInfo.level - 15)
        {
            UI.FloatingBox("The level beyond range", 100);
            return;
        }

        myInfo.AskFight();
    }

    #region 点击加好友
    private void AddFriend(GameObject go)
    {
        UIPanel myPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        // The request goes out only if Friends.CanAddFriend allows it. Friends.curFriend is set
        // before sending so shared state knows the target when AddFriendResult runs.
        if (Friends.CanAddFriend)
        {
            Friends.curFriend = myInfo;
            myInfo.AddFriend(AddFriendResult);
        }
        else
        {
            UI.FloatingBox(TEXT.MESSAGE("FriendFull"), myPanel.depth + 2);
        }
    }

    /// <summary>
    /// Public hook that grays out Func and turns off its collider so it no longer responds to taps.
    /// </summary>
    public void OnInvalidate()
    {
        this.spriteDic["Func"].spriteName = "btn_gray";
        spriteDic["Func"].collider.enabled = false;
    }

    public void AddFriendResult(PKS_ZC_ADD_FRIEND msg)
    {
        UIPanel myPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        // SUCCESS grays the add button and disables it. FAILED shows "FriendFull" only when
        // allFriends holds more than 50 entries (51 or more), otherwise it shows nothing. DELETED
        // shows "CantAddFriendImmed", and any other result shows nothing.
        if (msg.result == PKS_ZC_ADD_FRIEND.Result.SUCCESS)
        {
            UI.FloatingBox(TEXT.MESSAGE("AddFriendSuccess"), myPanel.depth + 2);

            this.labelDic["AddFriend"].effectColor = COLOR.EffColor_Gray;
            this.spriteDic["Func"].spriteName = "btn_gray";
            spriteDic["Func"].collider.enabled = false;
        }
        else if (msg.result == PKS_ZC_ADD_FRIEND.Result.FAILED)
        {
            if (Friends.allFriends.Count > 50)
            {
                UI.FloatingBox(TEXT.MESSAGE("FriendFull"), myPanel.depth + 2);
            }
        }
        else if (msg.result == PKS_ZC_ADD_FRIEND.Result.DELETED)
        {
            UI.FloatingBox(TEXT.MESSAGE("CantAddFriendImmed"), myPanel.depth + 2);
        }
    }
    #endregion

    #region 点击送心
    private void OnSendLoveClick(GameObject go)
    {
        // curFriend is set before sending so shared state knows which friend the heart is for.
        Friends.curFriend = myInfo;
        myInfo.SendHeart(SendLoveResult);
    }

    public void SendLoveResult(PKS_ZC_SEND_HEART msg)
    {
        UIPanel myPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (msg.result == PKS_ZC_SEND_HEART.RESULT.SUCCESS)
        {
            UI.FloatingBox(TEXT.MESSAGE("SendHeartSuccess"), myPanel.depth + 2, default(Color), 600);

            this.spriteDic["FuncIco"].spriteName = "love_gray";
            // On success the icon is forced gray and the collider turned off. The button sprite is
            // re-read from IsSendHeart as it is at this moment.
            this.spriteDic["Func"].spriteName = !myInfo.IsSendHeart ? "btn_orange" : "btn_gray";
            spriteDic["Func"].collider.enabled = false;
        }
        else
        {
            UI.FloatingBox(TEXT.MESSAGE("SendHeartFail"), myPanel.depth + 2);
        }
    }
    #endregion

    #region 点击删除好友按钮
    private void RemoveFriend(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        // No request is sent here; RemoveConfirm runs with the dialog answer.
        UI.MessageBox_YesNo(TEXT.MESSAGE("DoRemoveFriend"), RemoveConfirm);
    }

    private void RemoveConfirm(bool isYes)
    {
        if (isYes)
        {
            // The success message is shown right after the request is sent, before RemoveResult
            // arrives.
            myInfo.Remove(RemoveResult);
            SOUND.PlaySound("Sound/system/pickup");

            UIPanel myPanel = NGUITools.FindInParents<UIPanel>(gameObject);
            UI.FloatingBox(TEXT.MESSAGE("RemoveFriendSuccess"), myPanel.depth + 2);
        }
    }

    private void RemoveResult(PKS_ZC_REMOVE_FRIEND msg)
    {
        // The reply content is not read. Panel_Friends is flagged to rebuild after a deletion and
        // then invalidated.
        Panel_Friends script = UI.GetPanel<Panel_Friends>();
        script.isInvalidateDelete = true;
        script.Invalidate(); 
    }
    #endregion

    #region 显示玩家详细信息
    /// <summary>
    /// The card is built from local data only, with no server request. IsKnown is set only when the
    /// Uid is found in Friends.
    /// </summary>
    private void FriendDetail(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        Panel_Communicate mPanel = UI.GetPanel<Panel_Communicate>();

        PersonChat slot = new PersonChat();

        slot.Name = myInfo.Name;
        slot.Uid = myInfo.Uid;
        
        slot.Hud = "hud_face_" + DataProperty.DataListManager.inst.GetData("Job", myInfo.JobId).GetString("type");
        slot.Level = myInfo.Level;

        IFriend playerFriend = Friends.GetFriend(slot.Uid);
        if (playerFriend != null)
        {
            slot.IsKnown = true;
        }

        mPanel.SetTargetInfo(slot);
        mPanel.SetVisible(true);
    }

    /// <summary>
    /// Releases the wait state, wraps the detail reply in a Friend and shows the detail panel two
    /// depths above this row's panel.
    /// </summary>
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

    #region 界面优化，灰边界面
    /// <summary>
    /// Online friends keep a white face tint and a fully transparent Time label. Offline friends
    /// get a black tint and a visible last-login time.
    /// </summary>
    private void SetWidgetColor(bool isOnline)
    {
        if (isOnline)
        {
            this.myTexture.color = Color.white;
            this.labelDic["Time"].alpha = 0f;
        }
        else
        {
            this.myTexture.color = Color.black;
            this.labelDic["Time"].alpha = 1f;
        }
    }
    #endregion
}
