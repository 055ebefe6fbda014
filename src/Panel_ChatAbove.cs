// The channel chat window (tabs, one view a channel, input).
using System;
using UnityEngine;

public class Panel_ChatAbove : IPanel
{
    // The view of a channel that has no view class of its own (System, Notice, Team, Family, Map).
    public class Channel : BaseChannel
    {
        public DEF_CHAT.Type Type;

        protected override void OnInit()
        {
            mChannelInfo = ChatManager.Inst.Dic[Type];
            base.OnInit();
        }

        // A line sent in the notice channel is a horn message: the game server takes a horn (Card ItemType Speaker)
        // from the bag and announces the line to everyone (NoticeManager shows it to the others).
        protected override void SendMessage(MsgBaseItem item, YunvaIM.MsgBase msg)
        {
            YunvaIM.TextMsgData line = msg as YunvaIM.TextMsgData;
            if (Type != DEF_CHAT.Type.Notice || line == null) { base.SendMessage(item, msg); return; }
            ulong horn = 0;
            foreach (Share.CardInfo card in PLAYER.inven.Values) if (card.ItemType == SUBTYPE_CARD.Speaker) horn = card.uid;
            NET.GAME_REQ.Requeset_Speaker(line.text, horn, PLAYER.CurrentActorInfo.hudIcon);
        }
    }

    public Action<bool> AutoPlayCB;
    public bool HideNonFriendMsg = false;
    ChatTabAll mTabs;
    InputModule mInput;
    UIToggle mAutoPlay;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_ChatAbove>(this);
        mInput = transform.Find("InputModule").GetComponent<InputModule>();
        ChatManager.Inst.Input = mInput;
        mInput.Init();

        Transform tabs = transform.Find("Tabs");
        // The tab bar needs one child a channel (Camp..All), each with Select, UnSelect and Sprite_Red.
        for (int i = tabs.childCount; i <= (int)DEF_CHAT.Type.All; i++)
        {
            Transform tab = new GameObject(((DEF_CHAT.Type)i).ToString()).transform;
            tab.parent = tabs;
            foreach (string child in new[] { "Select", "UnSelect", "Sprite_Red" })
                new GameObject(child).transform.parent = tab;
            tab.gameObject.AddComponent<ChatTab>();
        }
        mTabs = tabs.GetComponent<ChatTabAll>();
        if (mTabs == null) mTabs = tabs.gameObject.AddComponent<ChatTabAll>();

        for (int i = 0; i <= (int)DEF_CHAT.Type.All; i++)
        {
            DEF_CHAT.Type type = (DEF_CHAT.Type)i;
            GameObject go = transform.Find("Channel_" + type).gameObject;
            MsgView view;
            if (type == DEF_CHAT.Type.Camp) view = go.GetComponent<CampChannel>() ?? go.AddComponent<CampChannel>();
            else if (type == DEF_CHAT.Type.All) view = go.GetComponent<AllChannel>() ?? go.AddComponent<AllChannel>();
            else
            {
                Channel channel = go.GetComponent<Channel>() ?? go.AddComponent<Channel>();
                channel.Type = type;
                view = channel;
            }
            ChatManager.Inst.Dic[type].View = view;
            view.Init();
        }

        mAutoPlay = transform.Find("Toggle_AutoPlay").GetComponent<UIToggle>();
        EventDelegate.Add(mAutoPlay.onChange, OnAutoPlayChange);
        UIEventListener.Get(transform.Find("Toggle_HideNonFriend").gameObject).onClick = go => { HideNonFriendMsg = !HideNonFriendMsg; };
        UIEventListener.Get(transform.Find("Sprite_Close").gameObject).onClick = go => { SetVisible(false); };
    }

    void OnAutoPlayChange()
    {
        ChatManager.Inst.CurChannel.AutoPlayVoice = mAutoPlay.value;
        if (AutoPlayCB != null) AutoPlayCB(mAutoPlay.value);
    }

    public void Show(bool visible, DEF_CHAT.Type type)
    {
        SetVisible(visible);
        if (!visible) return;
        mTabs.SelectTab(type);
    }

    // Private chat with a friend picked outside the chat window.
    public void SetTargetFriend(YunvaIM.ChatPlayer player)
    {
        PersonChat chat = new PersonChat();
        chat.Uid = int.Parse(player.GameUID);
        chat.Name = player.NickName;
        chat.Level = int.Parse(player.Level);
        chat.Hud = player.HeadIcon;
        chat.IsOnline = true;
        chat.IsKnown = Friends.GetFriend(chat.Uid) != null;
        chat.TimeStamp = DateTime.Now;
        ChatManager.Inst.UpdateChatter(chat);
        SetVisible(false);
        UI.GetPanel<Panel_ChatPerson>().SetVisible(true);
        ChatManager.Inst.ChangeChatter(chat.Uid);
    }

    protected override void OnClose()
    {
        VoiceItem.StopCurrent();
        ChatManager.Inst.HideEmoticon();
    }
}
