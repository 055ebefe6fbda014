// Another player's detail (name, job, level,
// power), with the add-friend and challenge buttons.
using Message.Server.Game.Protocol.ZC;
using UnityEngine;

public class Panel_PlayerDetailInfo : IPanel
{
    /// <summary>
    /// Set by the caller before the panel opens; OnOpen and both buttons read it.
    /// </summary>
    public IFriend friend;
    private System.Collections.Generic.Dictionary<string, UILabel> mLabels;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_PlayerDetailInfo>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        // The handlers are added with += onto the listener's existing delegates.
        UIEventListener.Get(transform.FindChild("Button_AddFriend").gameObject).onClick += OnAddFriendClick;
        UIEventListener.Get(transform.FindChild("Button_Fight").gameObject).onClick += go => { if (friend != null) friend.AskFight(); };
        UIEventListener.Get(transform.FindChild("Button_Close").gameObject).onClick += go => SetVisible(false);
    }

    protected override void OnOpen()
    {
        // With no friend set, the labels keep whatever the last open wrote.
        if (friend == null)
            return;
        mLabels["Name"].text = friend.Name;
        mLabels["Level"].text = "Lv" + friend.Level;
        mLabels["Power"].text = friend.Power.ToString();
        // A JobId missing from the Job table leaves the job label empty.
        DataProperty.Data job = DataProperty.DataListManager.inst.GetData("Job", friend.JobId);
        mLabels["Job"].text = job != null ? job.GetString("JobName") : string.Empty;
    }

    private void OnAddFriendClick(GameObject go)
    {
        // Nothing is sent when no friend is set or Friends.CanAddFriend is false.
        if (friend == null || !Friends.CanAddFriend)
            return;
        // Friends.curFriend is set before the request is sent.
        Friends.curFriend = friend;
        friend.AddFriend(OnAddFriendResult);
    }

    private void OnAddFriendResult(PKS_ZC_ADD_FRIEND msg)
    {
        // Any result other than success shows the fail message.
        UI.MessageLine(TEXT.MESSAGE(msg.result == PKS_ZC_ADD_FRIEND.Result.SUCCESS ? "AddFriendSuccess" : "AddFriendFail"));
    }
}
