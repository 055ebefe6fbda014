// One row of a chat channel's list (sender, time, sending state).
using UnityEngine;
using YunvaIM;

/// <summary>
/// A list row that finds its widgets once in OnInit, then fills them from Data, Player and
/// TimeStamp. Every setter first checks that the widget it needs was found, so a prefab without one
/// of the children just skips that part.
/// </summary>
public class MsgBaseItem : WinItem
{
    protected MsgBase mData;
    protected ChatPlayer mPlayer;
    protected UILabel mName;
    protected UILabel mTime;
    protected UISprite mHead;
    protected GameObject mSending;

    public MsgBase Data
    {
        get { return mData; }
        set
        {
            mData = value;
            // The callback is attached to each MsgBase assigned here. A later SendState change on
            // that object shows this row's Sending object for SendState.Sending and hides it for
            // any other state.
            if (mData != null) mData.sendCallback = s => isSending = s == SendState.Sending;
            OnDataSet();
        }
    }

    public ChatPlayer Player
    {
        get { return mPlayer; }
        set
        {
            mPlayer = value;
            // A null player returns early, so the previous name and head stay as they were.
            if (mPlayer == null) return;
            if (mName != null) mName.text = mPlayer.NickName;
            if (mHead != null) mHead.spriteName = mPlayer.HeadIcon;
        }
    }

    public string TimeStamp
    {
        set { if (mTime != null) mTime.text = value; }
    }

    public bool isSending
    {
        // Reads false when the row has no Sending child.
        get { return mSending != null && mSending.activeSelf; }
        set { if (mSending != null) mSending.SetActive(value); }
    }

    /// <summary>
    /// This must run before Data, Player or TimeStamp are set. Before it runs the widget fields are
    /// still null, and those setters write nothing.
    /// </summary>
    protected override void OnInit()
    {
        Transform t = transform.Find("Name");
        if (t != null) mName = t.GetComponent<UILabel>();
        t = transform.Find("Time");
        if (t != null) mTime = t.GetComponent<UILabel>();
        t = transform.Find("Head");
        if (t != null) mHead = t.GetComponent<UISprite>();
        t = transform.Find("Sending");
        if (t != null) mSending = t.gameObject;
    }

    /// <summary>
    /// Subclasses override this to show their own content. It runs after mData is stored and after
    /// the send callback is attached.
    /// </summary>
    protected virtual void OnDataSet() { }
}
