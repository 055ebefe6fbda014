// A notice mail of the mailbox; its text and attachments come with the read reply.
using System;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;

public class Email : IEmail
{
    private PKS_ZC_EMAIL_ITEM info;
    private string detail = string.Empty;
    private Dictionary<int, int> resRewardDic = new Dictionary<int, int>();
    private Dictionary<int, int> itemRewardDic = new Dictionary<int, int>();
    /// <summary>
    /// Reply handlers are kept between a request and its reply. Each is replaced by the next
    /// request of its kind, so only the latest caller is notified.
    /// </summary>
    private NET.Callback_Request<PKS_ZC_EMAIL_READ> detailCallback;
    private NET.Callback_Request<PKS_ZC_ATTACHMENT_PICKUP> receiveCallback;

    public Email(PKS_ZC_EMAIL_ITEM info)
    {
        this.info = info;
    }

    public int Uid { get { return info.Uid; } }
    public bool IsRead { get { return info.IsRead; } }
    public int EmailType { get { return 0; } }
    public int Type { get { return info.Type; } }
    public string Title { get { return info.Title; } }
    public string Detail { get { return detail; } }
    public string Icon { get { return info.IsRead ? "mail_open" : "mail_close"; } }
    public string AtlasName { get { return string.Empty; } }
    public string IconName { get { return string.Empty; } }
    public string BorderName { get { return "white"; } }
    public string RewardName { get { return info.Title; } }
    public int Count { get { return 0; } }
    public string DelTime { get { return string.Empty; } }
    /// <summary>
    /// A mail of type 0 never reports its attachment as received, whatever the server flag says.
    /// </summary>
    public bool IsReceive { get { return info.Type != 0 && info.IsReceive; } }
    public Dictionary<int, int> ResRewardDic { get { return resRewardDic; } }
    public Dictionary<int, int> ItemRewardDic { get { return itemRewardDic; } }

    public DateTime SendTime
    {
        get
        {
            DateTime time;
            // A missing or unparsable send time becomes DateTime.MinValue instead of throwing.
            return DateTime.TryParse(info.SendTime, out time) ? time : DateTime.MinValue;
        }
    }

    /// <summary>
    /// Marks this mail as EmailManager's current one and sends the request. EmailManager.OnDetail
    /// later finds the mail by uid and hands the reply to ResDetail.
    /// </summary>
    public void GetDetail(NET.Callback_Request<PKS_ZC_EMAIL_READ> callback)
    {
        detailCallback = callback;
        EmailManager.curEmail = this;
        NET.GAME_REQ.Request_EmailDetail(info.Uid);
    }

    /// <summary>
    /// Replaces the text and both reward tallies with the reply's, so reading the mail again does
    /// not double the counts.
    /// </summary>
    public void ResDetail(PKS_ZC_EMAIL_READ msg)
    {
        detail = msg.Detail;
        resRewardDic.Clear();
        itemRewardDic.Clear();
        // Ids up to 1000 are currencies, the others cards or pets.
        foreach (PKS_ZC_REWARD_ITEM reward in msg.Rewards)
        {
            Dictionary<int, int> dic = reward.RewardId <= 1000 ? resRewardDic : itemRewardDic;
            // Repeated ids add up, and a missing key reads as 0 from TryGetValue. Example: two
            // entries for id 2 with 100 and 50 give 150.
            int count;
            dic.TryGetValue(reward.RewardId, out count);
            dic[reward.RewardId] = count + reward.Number;
        }
        // Only the first read lowers the mailbox's unread count, and that count never drops below
        // zero here.
        if (!info.IsRead)
        {
            info.IsRead = true;
            if (EmailManager.isEmailRedCnt > 0)
                EmailManager.isEmailRedCnt--;
        }
        if (detailCallback != null)
            detailCallback(msg);
    }

    /// <summary>
    /// Works like GetDetail. The reply returns through EmailManager.OnAttachment to ResReceive.
    /// </summary>
    public void Receive(NET.Callback_Request<PKS_ZC_ATTACHMENT_PICKUP> callback)
    {
        receiveCallback = callback;
        EmailManager.curEmail = this;
        NET.GAME_REQ.Request_EmailAttachment(info.Uid);
    }

    public void ResReceive(PKS_ZC_ATTACHMENT_PICKUP msg)
    {
        // The received flag is set only on success. The callback runs for every result, so the
        // caller also sees failures.
        if (msg.Result == PKS_ZC_ATTACHMENT_PICKUP.RESULT.SUCCESS)
            info.IsReceive = true;
        if (receiveCallback != null)
            receiveCallback(msg);
    }

    /// <summary>
    /// Sends the pickup request for this mail without storing a handler, so only
    /// EmailManager.OnAttachment reacts to the reply.
    /// </summary>
    public void Get(NET.Callback_Request<PKS_ZC_UPDATE_EMAILITEMS> callback)
    {
        Receive(null);
    }
}
