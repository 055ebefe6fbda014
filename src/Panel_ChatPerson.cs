// Private chat (list of chatters, one table a chatter, input).
using System.Collections;
using UnityEngine;

public class Panel_ChatPerson : IPanel
{
    TabP2P mView;
    InputModule mInput;
    PersonHudTable mHudTable;
    UILabel mName;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_ChatPerson>(this);
        GameObject view = transform.Find("PersonChat").gameObject;
        // The view is taken from PersonChat or added if missing, then initialised before the input
        // is wired to it.
        mView = view.GetComponent<TabP2P>() ?? view.AddComponent<TabP2P>();
        mView.Init();
        mInput = transform.Find("InputModule").GetComponent<InputModule>();
        // The input is registered with ChatManager before Init and set to person mode; sending and
        // the voice button go to the view.
        ChatManager.Inst.PersonInput = mInput;
        mInput.Init();
        mInput.ChannelMode = false;
        mInput.ActionSendOnClick = mView.OnSendMsg;
        mInput.onBtnVoiceStateChanged = mView.onBtnVoiceStateChange;
        mHudTable = transform.Find("HudTable").GetComponent<PersonHudTable>();
        mName = transform.Find("Label_Name").GetComponent<UILabel>();
        UIEventListener.Get(transform.Find("Sprite_Close").gameObject).onClick = go => { SetVisible(false); };
    }

    protected override void OnOpen()
    {
        // Opening switches to the newest chatter, if any, then asks the server for the online
        // state of everyone in the chatter list.
        PersonChat chat = ChatManager.Inst.GetNewestChatter();
        if (chat != null) ChatManager.Inst.ChangeChatter(chat.Uid);
        NET.GAME_REQ.Request_FriendReflushOnline(PLAYER.CurrentActorInfo.uid, ChatManager.Inst.GetChatterList());
    }

    protected override void OnClose()
    {
        PersonVoiceItem.StopCurrent();
    }

    public void AddChatter(PersonChat chat)
    {
        // Each new chatter gets a row in the side list and a table in the view; the side list is
        // repositioned at once.
        ListItem_Chater item = UI.CreateListItem<ListItem_Chater>(mHudTable.transform, Vector3.zero, null, "UI/ListItem/Chat/");
        item.Init(chat);
        mView.AddTable(chat);
        chat.OnChange(false);
        ResetHudList();
    }

    public void ResetHudList()
    {
        mHudTable.Reposition();
    }

    public void SetChatter()
    {
        PersonChat chat = ChatManager.Inst.CurPerson;
        mName.text = chat == null ? string.Empty : chat.Name;
    }

    /// <summary>
    /// A coroutine the caller must start: it waits one frame before repositioning, and the null
    /// check also skips a table destroyed meanwhile, since a destroyed Unity object compares equal
    /// to null.
    /// </summary>
    public IEnumerator ReflushTableDelay(PersonChatTable table)
    {
        yield return null;
        if (table != null) table.Reposition();
    }
}
