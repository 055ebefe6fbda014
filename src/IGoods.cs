// What a shop sells (a card or a pet): price, limits and the buy request.
using System;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;

/// <summary>
/// InitGoods sets a goods item up from its shop and a data row.
/// </summary>
public interface IGoods
{
    int ID { get; }
    int TypeId { get; }
    string Name { get; set; }
    string AtlasName { get; set; }
    string IconName { get; set; }
    string BorderName { get; }
    string Describe { get; }
    string SpecDescribe { get; }
    int Price { get; }
    int Price1 { get; }
    int Price2 { get; }
    string Ratio { get; }
    int CurrentCurrenciesType { get; }
    int HaveNum { get; }
    /// <summary>
    /// IsBuy, LimitCnt, LimitInfo, FamilyLimitLevel, RestTime and EndTime can be set; ID, the
    /// prices, Limit and Max are read-only.
    /// </summary>
    bool IsBuy { get; set; }
    int Num { get; }
    int Max { get; }
    int Limit { get; }
    int LimitCnt { get; set; }
    string LimitInfo { get; set; }
    int FamilyLimitLevel { get; set; }
    int ConditionID { get; }
    bool fullmoney { get; }
    TimeSpan RestTime { get; set; }
    DateTime EndTime { get; set; }
    List<PLAYER.RewardInfo> RewardList { get; }
    void InitGoods(IShop shop, DataProperty.Data data);
    bool CheckCoin(int count);
    int GetBuyMax();
    /// <summary>
    /// The second Buy overload takes an explicit count. Both overloads answer with PKS_CC_CARD_BUY,
    /// the message ResBuy takes.
    /// </summary>
    void Buy(NET.Callback_Request<PKS_CC_CARD_BUY> callback);
    void Buy(int _num, NET.Callback_Request<PKS_CC_CARD_BUY> callback);
    void ResBuy(PKS_CC_CARD_BUY msg);
    void Reset();
}
