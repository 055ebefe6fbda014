// A reward mail: one currency, card or pet waiting to be claimed into the bag.
using System;
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol.ZC;

public class EmailItem : IEmail
{
    /// <summary>
    /// Days a reward mail counts as kept after its send time. DelTime uses it.
    /// </summary>
    private const int KeepDays = 30;
    private PKS_ZC_EMAILITEM info;
    private Dictionary<int, int> resRewardDic = new Dictionary<int, int>();
    private Dictionary<int, int> itemRewardDic = new Dictionary<int, int>();

    /// <summary>
    /// Puts the single reward into the currency or the item tally, using the same id rule as IsRes,
    /// so each reward mail holds exactly one entry.
    /// </summary>
    public EmailItem(PKS_ZC_EMAILITEM info)
    {
        this.info = info;
        (IsRes ? resRewardDic : itemRewardDic)[info.TypeId] = info.PileNum;
    }

    public ulong Uid { get { return info.Uid; } }
    /// <summary>
    /// Ids up to 1000 are currencies, ids above 40000000 are pets, and the rest are cards.
    /// </summary>
    private bool IsRes { get { return info.TypeId <= 1000; } }
    private bool IsPet { get { return info.TypeId > 40000000; } }
    /// <summary>
    /// Looks up the Pet or Card table row on every access. Currencies have no row, so each property
    /// below checks IsRes before touching it.
    /// </summary>
    private Data Row { get { return IsRes ? null : DataListManager.inst.GetData(IsPet ? "Pet" : "Card", info.TypeId); } }

    public int EmailType { get { return 1; } }
    public int Type { get { return 1; } }
    public string Title { get { return RewardName; } }
    public string Detail { get { return string.Empty; } }
    public string Icon { get { return IconName; } }
    public string AtlasName { get { return IsRes ? "CoinAtlas" : Row.GetString("AtlasName"); } }
    public string IconName { get { return IsRes ? info.TypeId.ToString() : Row.GetString(IsPet ? "IconName" : "icon"); } }
    /// <summary>
    /// Cards take their border from CardInfo. Currencies and pets use the white border.
    /// </summary>
    public string BorderName { get { return IsRes || IsPet ? "white" : new Share.CardInfo(Row).BorderName; } }
    public string RewardName { get { return IsRes ? Coin.QueryCoinNameCN(info.TypeId) : (IsPet ? Row.Name : Row.GetString("ItemName")); } }
    public int Count { get { return info.PileNum; } }
    public bool IsReceive { get { return false; } }
    public Dictionary<int, int> ResRewardDic { get { return resRewardDic; } }
    public Dictionary<int, int> ItemRewardDic { get { return itemRewardDic; } }

    public DateTime SendTime
    {
        get
        {
            DateTime time;
            return DateTime.TryParse(info.SendTime, out time) ? time : DateTime.MinValue;
        }
    }

    public string DelTime
    {
        get
        {
            // Whole days since sending are truncated and the result is floored at 0. Example: sent
            // 12.7 days ago gives 30 − 12 = 18. An unparsable send time counts from
            // DateTime.MinValue and so shows 0.
            int days = Math.Max(0, KeepDays - (int)(DateTime.Now - SendTime).TotalDays);
            return string.Format(TEXT.LABEL("EmailDelTime"), days);
        }
    }

    /// <summary>
    /// Reward mails are claimed only through Get, so the detail and attachment requests are empty
    /// here.
    /// </summary>
    public void GetDetail(NET.Callback_Request<PKS_ZC_EMAIL_READ> callback)
    {
    }

    public void Receive(NET.Callback_Request<PKS_ZC_ATTACHMENT_PICKUP> callback)
    {
    }

    /// <summary>
    /// Claims just this mail by its uid. The reply arrives at EmailManager.OnItemsUpdate, which
    /// passes it to the callback.
    /// </summary>
    public void Get(NET.Callback_Request<PKS_ZC_UPDATE_EMAILITEMS> callback)
    {
        EmailManager.curEmail = this;
        EmailManager.GetReward(info.Uid, false, callback);
    }
}
