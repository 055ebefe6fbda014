/*
 * Camp chat channel: sending is limited to one message per configured interval, and voice and text
 * are allowed only once the player has joined a camp.
 */
using UnityEngine;
using System;
using DataProperty;

public class CampChannel : BaseChannel
{
    private float mSendDelta;
    DateTime mLastSend;
    protected override void OnInit()
    {
        // The interval comes from ChatConfig/CampDelta. mChannelInfo is bound before base.OnInit
        // because that method uses it.
        var data = DataListManager.inst.GetData("ChatConfig", "CampDelta");
        mSendDelta = data.GetFloat("Delta");
        mChannelInfo = ChatManager.Inst.Dic[DEF_CHAT.Type.Camp];
        mChannelInfo.DeltaCheck = OnSendDelta;
        base.OnInit();
    }

    bool OnSendDelta()
    {
        bool result = true;
        // With Delta 5, a send 3 s after the last one is refused and mLastSend stays put. An unset
        // mLastSend is DateTime.MinValue, so the first send passes.
        if ((DateTime.Now - mLastSend).TotalSeconds < mSendDelta)
        {
            UI.FloatingBox(string.Format(TEXT.MESSAGE("InputDelta"), mSendDelta), 100);
            result = false;
        }
        else
        {
            mLastSend = DateTime.Now;
        }
        return result;
    }

    protected override bool OnVoiceEnable()
    {
        if (PLAYER.IsAlreadyJoin)
        {
            return true;
        }
        UI.FloatingBox(TEXT.MESSAGE("NeedJoinCamp"), 100);
        return false;

    }

    protected override bool OnTextEnable(string str = "")
    {
        if (PLAYER.IsAlreadyJoin)
        {
            return true;
        }
        UI.FloatingBox(TEXT.MESSAGE("NeedJoinCamp"), 100);
        return false;
    }
}
