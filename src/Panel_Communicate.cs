/*
 * Offers actions on one other player from a chat: open a private chat, add or remove a friend, ask
 * to join or invite to a team, view equipment, and challenge to a fight. SetTargetInfo stores the
 * target's PersonChat and copies its uid, name and level into fields that OnOpen and the handlers
 * read, so it has to run before OnOpen. Each action hides the panel at once. Server answers arrive
 * later through MsgBoxCallback, RemoveResult, AddFriendResult and DetailResult, which update
 * ChatManager, the friends list or the player detail panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_Communicate : IPanel
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;

    PersonChat mChat;
    int mTargetUid;
    string mTargetName;
    int mTargetLevel;
    string mTargetCamp;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Communicate>(this);

        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        InitListener();
    }

    private void InitListener()
    {
        // Handlers are assigned with =, which replaces any earlier handler, so running this again
        // does not stack clicks.
        UIEventListener.Get(mSprites["Chat"].gameObject).onClick = OnChatClick; 
        UIEventListener.Get(mSprites["Friend"].gameObject).onClick = OnFriend;
        UIEventListener.Get(mSprites["JoinTeam"].gameObject).onClick = OnJoinTeamClick;
        UIEventListener.Get(mSprites["InviteTeam"].gameObject).onClick = OnInvitTeamClick;
        UIEventListener.Get(mSprites["ShowEquip"].gameObject).onClick = OnCheckEquipClick;
        UIEventListener.Get(mSprites["Fight"].gameObject).onClick = OnFightClick; 
        UIEventListener.Get(mSprites["Mask"].gameObject).onClick = OnMaskClick;
    }

    protected override void OnOpen()
    {
        mLabels["TargetName"].text = mTargetName;
        mLabels["TargetLevel"].text = "Lv " + mTargetLevel.ToString();
        // A camp value other than empty, camp1 or camp2 leaves the sprite unchanged from the last
        // open.
        if (mTargetCamp == string.Empty)
        {
            mSprites["Camp"].spriteName = string.Empty;
        }
        else if (mTargetCamp == "camp1")
        {
            mSprites["Camp"].spriteName = "camp1";
        }
        else if (mTargetCamp == "camp2")
        {
            mSprites["Camp"].spriteName = "camp2";
        }

        // The friend button's text follows IsKnown, the same flag OnFriend branches on and
        // AddFriendResult sets.
        if (mChat.IsKnown)
        {
            mLabels["Friend"].text = TEXT.LABEL("DelFriend");
        }
        else
        {
            mLabels["Friend"].text = TEXT.LABEL("AddFriend");
        }
    }

    public void SetTargetInfo(PersonChat chat)
    {
        mChat = chat;
        mTargetUid = mChat.Uid;
        mTargetName = mChat.Name;
        mTargetLevel = mChat.Level;
        // The camp alone is not taken from the chat. It is reset to empty, so OnOpen clears the
        // camp sprite.
        mTargetCamp = string.Empty;
    }

    void OnMaskClick(GameObject obj)
    {
        SetVisible(false);
    }

    void OnCloseClick(GameObject obj)
    {
        SetVisible(false);
    }

    void OnChatClick(GameObject obj)
    {
        // If the private chat panel is already open, this only closes the popup and does not
        // switch the chat partner.
        if (UI.GetPanel<Panel_ChatPerson>().IsVisible())
        {
            SetVisible(false);
            return;
        }

        Panel_ChatPerson panel = UI.GetPanel<Panel_ChatPerson>();
        // The target is passed to ChatManager before the chat panel is shown, and the current
        // partner is switched by uid afterwards.
        ChatManager.Inst.UpdateChatter(mChat);
        panel.SetVisible(true, false);
        ChatManager.Inst.ChangeChatter(mChat.Uid); 
        SetVisible(false);
    }

    void OnFriend(GameObject go)
    {
        if (mChat.IsKnown)
        {
            // Removal only asks for confirmation here. MsgBoxCallback sends the removal when the
            // answer is yes.
            string msg = TEXT.MESSAGE("RemoveFriendConfirm");
            UI.MessageBoxInfo1(msg, "MESSAGE_YES", "MESSAGE_NO", false, "UI", MsgBoxCallback);
            SetVisible(false);
        }
        else
        {
            // Only the uid is filled in before the Friend is built for the add request.
            Message.Server.Game.Protocol.ZC.FRIEND_SIMPLE_INFO simpleInfo = new Message.Server.Game.Protocol.ZC.FRIEND_SIMPLE_INFO();
            simpleInfo.uid = mChat.Uid;
            Friend friend = new Friend(simpleInfo);
            friend.AddFriend(AddFriendResult);

            SetVisible(false);
        }
    }

    void MsgBoxCallback(bool isYes)
    {
        if (isYes)
        {
            IFriend friend = new Friend(mChat.Uid);
            friend.Remove(RemoveResult);
        }
    }

    void RemoveResult(Message.Server.Game.Protocol.ZC.PKS_ZC_REMOVE_FRIEND msg)
    {
        if (msg.result == Message.Server.Game.Protocol.ZC.PKS_ZC_REMOVE_FRIEND.Result.SUCCESS)
        {
            UI.FloatingBox(TEXT.MESSAGE("RemoveFriendSuccess"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            
            // The refresh marks ChatManager's current partner, not mChat, and only while the chat
            // panel is open. Otherwise the friends panel reloads its list if it is visible. Any
            // other result shows nothing.
            if (UI.GetPanel<Panel_ChatPerson>().IsVisible())
            {
                ChatManager.Inst.CurPerson.IsKnown = false;
                ChatManager.Inst.UpdateChatter(ChatManager.Inst.CurPerson);
            }
            else if (UI.GetPanel<Panel_Friends>().IsVisible())
            {
                Friends.GetAllFriends(UI.GetPanel<Panel_Friends>().OnFriendListResult);
            }
        }
    }

    public void AddFriendResult(Message.Server.Game.Protocol.ZC.PKS_ZC_ADD_FRIEND msg)
    {
        // The floating boxes below are drawn two depth levels above the UIPanel found from this
        // object's parents.
        UIPanel uiPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (msg.result == Message.Server.Game.Protocol.ZC.PKS_ZC_ADD_FRIEND.Result.SUCCESS)
        {
            mChat.IsKnown = true;
            UI.FloatingBox(TEXT.MESSAGE("AddFriendSuccess"), uiPanel.depth + 2, default(Color), 400, "UI", "Sound/system/button_click_2");

            if (UI.GetPanel<Panel_ChatPerson>().IsVisible())
            {
                ChatManager.Inst.UpdateChatter(ChatManager.Inst.CurPerson);
            }
        }
        else if (msg.result == Message.Server.Game.Protocol.ZC.PKS_ZC_ADD_FRIEND.Result.FAILED)
        {
            // A FAILED result shows the full-list message only above 50 entries: 51 friends show
            // it, and 50 show nothing.
            if (Friends.allFriends.Count > 50)
            {
                UI.FloatingBox(TEXT.MESSAGE("FriendFull"), uiPanel.depth + 2, default(Color), 400, "UI", "Sound/system/button_click_2");
            }
        }
        else if (msg.result == Message.Server.Game.Protocol.ZC.PKS_ZC_ADD_FRIEND.Result.DELETED)
        {
            UI.FloatingBox(TEXT.MESSAGE("CantAddFriendImmed"), uiPanel.depth + 2, default(Color), 400, "UI", "Sound/system/button_click_2");
        }
    }

    void OnJoinTeamClick(GameObject obj)
    {
        TeamManager.AskJoinTeam(0, mTargetUid, false);
        SetVisible(false);
        UI.FloatingBox(TEXT.MESSAGE("TeamJoinWait"), 100, default(Color), 600, "UI", "Sound/system/button_click_2");
    }

    void OnInvitTeamClick(GameObject obj)
    {
        TeamManager.InviteJoinTeam(mTargetUid, mTargetName);
        SetVisible(false);
    }

    void OnCheckEquipClick(GameObject obj)
    {
        Friends.GetDetail(mTargetUid, DetailResult);
        SetVisible(false);
    }

    void OnFightClick(GameObject obj)
    {
        // Unlike the add request, the fight request also carries the target's level.
        Message.Server.Game.Protocol.ZC.FRIEND_SIMPLE_INFO simpleInfo = new Message.Server.Game.Protocol.ZC.FRIEND_SIMPLE_INFO();
        simpleInfo.uid = mTargetUid;
        simpleInfo.level = mTargetLevel;
        Friend friend = new Friend(simpleInfo);
        friend.AskFight();
        SetVisible(false);
    }

    void DetailResult(Message.Server.Game.Protocol.ZC.PKS_ZC_PLAYER_DETAIL_INFO msg)
    {
        // Reuses the friend-list entry for this uid and updates its equipment data, or builds a
        // new Friend from the message when the player is not a friend. The result is handed to the
        // detail panel.
        UI.ReleaseWait();
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        IFriend friend = Friends.GetFriend(msg.uid);
        if (friend == null)
        {
            friend = new Friend(msg);
        }
        else
        {
            friend.SetEquipProp(msg);
        }

        Panel_PlayerDetailInfo panel = UI.GetPanel<Panel_PlayerDetailInfo>();
        panel.friend = friend;
        panel.SetVisible(true);
    }
}
