/*
 * Specializes the personal message view to deliver messages through tabP2PDataManager to
 * ChatManager's current target. Every frame it renders the notify list of contacts with unread
 * messages at each message's display index, then flushes queued offline notices. When any contact
 * had unread messages, the personal panel's list is refreshed.
 */
using UnityEngine;
using System.Collections.Generic;
using YunvaIM;

public class TabP2P : PersonMsgView
{
    private tabP2PDataManager dataManager;
    private bool isRecording = false;
    protected override void OnInit()
    {
        base.OnInit();

        dataManager = tabP2PDataManager.instance;
        //重连数据处理
        EventListenerManager.AddListener(ProtocolEnum.IM_RECONNECTION_NOTIFY, OnReconnectNotify);
    }

    /// <summary>
    /// Tracks whether the voice button is held; other states leave the flag unchanged.
    /// </summary>
    public void onBtnVoiceStateChange(InputModule.State state)
    {
        switch (state)
        {
            case InputModule.State.Normal:
                isRecording = false;
                break;
            case InputModule.State.Pressed:
                isRecording = true;
                break;
        }
    }

    protected override void SendMessage(MsgBase msg)
    {
        // The message's own sendCallback receives the delivery state.
        dataManager.SendP2PMessage(ChatManager.Inst.CurrentTarget, msg, true, string.Empty, state =>
            {
                msg.sendCallback(state);
            });
    }

    protected override void OnOpen(params object[] args)
    {
        base.OnOpen(args);

    }

    /// <summary>
    /// 处理重连通知
    /// </summary>
    /// <param name="data"></param>
    public void OnReconnectNotify(object data)
    {
    }

    //更新界面
    void Update()
    {
        // dataManager is set in OnInit, so frames before initialization do nothing.
        if (dataManager == null)
        {
            return;
        }

        bool newMsg = false;
        foreach (PersonChat chat in ChatManager.Inst.ChatterList.Values)
        {
            if (chat.Unread.Count > 0)
            {
                List<MsgBase> msgList = chat.NotifyList;

                foreach (MsgBase msgBase in msgList)
                {
                    ShowMsg(msgBase, msgBase.DisplayIndex);
                }

                // Only a focused contact's event counter is reset, while UpdateChatter runs for
                // every contact with unread messages.
                if (chat.IsFocus)
                {
                    chat.EventNum = 0;
                }
                chat.UpdateChatter();
                newMsg = true;
            }
        }

        //离线提示消息
        if (mOfflineMsg.Count > 0)
        {
            // The count is read once, and the list is cleared after all queued notices have been
            // shown.
            int num = mOfflineMsg.Count;
            for (int i = 0; i < num; i++)
            {
                ChatManager.Inst.PersonView.ShowMsg(mOfflineMsg[i], -1);
            }
            mOfflineMsg.Clear();
        }

        if (newMsg)
        {
            UI.GetPanel<Panel_ChatPerson>().ResetHudList();
        }
    }
}
