// The mailbox: notice mails (fetched on open) and reward mails (sent with the world entry and
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;

// updated by the server), their unread counts and the red dot.
public static class EmailManager
{
    /// <summary>
    /// Notice mails from the last box opening. The uid lookups cast every entry to Email, so only
    /// Email objects belong here.
    /// </summary>
    public static List<IEmail> emailList = new List<IEmail>();
    /// <summary>
    /// Reward mails. The lookups cast every entry to EmailItem, so only EmailItem objects belong
    /// here.
    /// </summary>
    public static List<IEmail> rewardList = new List<IEmail>();
    /// <summary>
    /// The mail whose request is in flight. The mail itself sets this before sending.
    /// </summary>
    public static IEmail curEmail;
    /// <summary>
    /// Unread notice mails. Set on open and by remind, and lowered on each first read.
    /// </summary>
    public static int isEmailRedCnt;
    /// <summary>
    /// Unclaimed reward mails. Every entry of rewardList counts.
    /// </summary>
    public static int isRewardRedCnt;
    public static bool isHaveRedPoint;
    /// <summary>
    /// Totals claimed by the last OnItemsUpdate, keyed by reward id.
    /// </summary>
    public static Dictionary<int, int> resRewardDic = new Dictionary<int, int>();
    public static Dictionary<int, int> itemRewardDic = new Dictionary<int, int>();

    private static NET.Callback_Request<PKS_ZC_EMAIL_OPENE_BOX> openCallback;
    private static NET.Callback_Request<PKS_ZC_UPDATE_EMAILITEMS> getCallback;

    /// <summary>
    /// Also checks both counts directly, so it is true even before CheckRedDot has refreshed the
    /// flag.
    /// </summary>
    public static bool IsHaveRedPoint
    {
        get { return isHaveRedPoint || isEmailRedCnt > 0 || isRewardRedCnt > 0; }
    }

    public static string UnreadCnt
    {
        get
        {
            // Badge text. Example: 2 unread notices and 3 rewards give "5". Zero gives an empty
            // string, so no number is shown.
            int count = isEmailRedCnt + isRewardRedCnt;
            return count > 0 ? count.ToString() : string.Empty;
        }
    }

    public static int GetEmailIdx(IEmail mail)
    {
        return emailList.IndexOf(mail);
    }

    public static void Open(NET.Callback_Request<PKS_ZC_EMAIL_OPENE_BOX> callback)
    {
        openCallback = callback;
        NET.GAME_REQ.Request_EmailOpen();
    }

    /// <summary>
    /// Rebuilds the list from scratch and recounts unread mails, replacing any count set earlier by
    /// OnRemind.
    /// </summary>
    public static void OnOpen(PKS_ZC_EMAIL_OPENE_BOX msg)
    {
        emailList.Clear();
        isEmailRedCnt = 0;
        foreach (PKS_ZC_EMAIL_ITEM item in msg.Emails)
        {
            emailList.Add(new Email(item));
            if (!item.IsRead)
                isEmailRedCnt++;
        }
        if (openCallback != null)
            openCallback(msg);
    }

    public static void OnDetail(PKS_ZC_EMAIL_READ msg)
    {
        // Matches by uid among notice mails. If the mail is no longer in the list, only the wait
        // overlay is released and no callback runs.
        Email mail = emailList.Find(e => ((Email)e).Uid == msg.Uid) as Email;
        if (mail != null)
            mail.ResDetail(msg);
        else
            UI.ReleaseWait();
    }

    public static void OnAttachment(PKS_ZC_ATTACHMENT_PICKUP msg)
    {
        Email mail = emailList.Find(e => ((Email)e).Uid == msg.Uid) as Email;
        if (mail != null)
            mail.ResReceive(msg);
        // The message key is built by appending the numeric result. Example: result 3 uses
        // EmailPickupFail3.
        if (msg.Result != PKS_ZC_ATTACHMENT_PICKUP.RESULT.SUCCESS)
            UI.FloatingBox(TEXT.MESSAGE("EmailPickupFail" + (int)msg.Result));
    }

    /// <summary>
    /// Takes the server's unread count as it is and queues a delayed email UI refresh.
    /// </summary>
    public static void OnRemind(PKS_ZC_EMAIL_REMIND msg)
    {
        isEmailRedCnt = msg.Count;
        isHaveRedPoint = msg.Count > 0;
        UI.DelayReflushQue.Enqueue(new UI.DelayReflushUIMsg(UI.DelayType.EMAIL));
    }

    /// <summary>
    /// Replaces all reward mails and counts each one as unread.
    /// </summary>
    public static void BindRewards(List<PKS_ZC_EMAILITEM> items)
    {
        rewardList.Clear();
        foreach (PKS_ZC_EMAILITEM item in items)
            rewardList.Add(new EmailItem(item));
        isRewardRedCnt = rewardList.Count;
        CheckRedDot();
    }

    public static void GetAllReward(NET.Callback_Request<PKS_ZC_UPDATE_EMAILITEMS> callback)
    {
        // Uid 0 with isAll set asks for every reward mail at once.
        GetReward(0, true, callback);
    }

    /// <summary>
    /// Only one pending callback is kept, so a second claim sent before the reply replaces the
    /// first caller's handler.
    /// </summary>
    public static void GetReward(ulong uid, bool isAll, NET.Callback_Request<PKS_ZC_UPDATE_EMAILITEMS> callback)
    {
        getCallback = callback;
        NET.GAME_REQ.Request_EmailGet(uid, isAll);
    }

    /// <summary>Applies a change of the reward mails; the removed ones are what was claimed.</summary>
    public static void OnItemsUpdate(PKS_ZC_UPDATE_EMAILITEMS msg)
    {
        // Both tallies are reset on each update, so they hold only this batch's claims.
        resRewardDic.Clear();
        itemRewardDic.Clear();
        foreach (ulong uid in msg.RemoveList)
        {
            EmailItem item = rewardList.Find(e => ((EmailItem)e).Uid == uid) as EmailItem;
            // Uids missing from the local list are skipped and add nothing to the totals.
            if (item == null)
                continue;
            Add(resRewardDic, item.ResRewardDic);
            Add(itemRewardDic, item.ItemRewardDic);
            rewardList.Remove(item);
        }
        // An updated entry replaces the old object at the same position. New uids go to the end.
        foreach (PKS_ZC_EMAILITEM info in msg.UpdateList)
        {
            int index = rewardList.FindIndex(e => ((EmailItem)e).Uid == info.Uid);
            if (index >= 0)
                rewardList[index] = new EmailItem(info);
            else
                rewardList.Add(new EmailItem(info));
        }
        isRewardRedCnt = rewardList.Count;
        CheckRedDot();
        // The callback is taken and cleared before it is called, so a later update cannot run it
        // again. It runs only when the update removed something.
        NET.Callback_Request<PKS_ZC_UPDATE_EMAILITEMS> callback = getCallback;
        getCallback = null;
        if (callback != null && msg.RemoveList.Count > 0)
            callback(msg);
    }

    /// <summary>
    /// Adds counts key by key. Example: {1:100} plus {1:50, 7:2} gives {1:150, 7:2}.
    /// </summary>
    private static void Add(Dictionary<int, int> to, Dictionary<int, int> from)
    {
        foreach (KeyValuePair<int, int> pair in from)
        {
            int count;
            to.TryGetValue(pair.Key, out count);
            to[pair.Key] = count + pair.Value;
        }
    }

    /// <summary>
    /// Recomputes the flag from both counts and marks the Email red event as changed. The Email key
    /// must already exist in EventDic.
    /// </summary>
    public static void CheckRedDot()
    {
        isHaveRedPoint = isEmailRedCnt > 0 || isRewardRedCnt > 0;
        Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Email].Changed = true;
    }
}
