// A shop: its row, goods, currency, refresh schedule and the open/refresh requests.
using System;
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol.ZC;

/// <summary>
/// Refresh returns an Ask. The two ResRefresh overloads take either PKS_ZC_GET_SHOP or
/// PKS_ZC_OPEN_SHOP.
/// </summary>
public interface IShop
{
    int ID { get; }
    Data ShopData { get; }
    List<IGoods> Goods { get; }
    ISalesclerk Salesclerk { get; }
    IDropInfoNew CoinDropInfo { get; }
    int RefreshType { get; }
    string NextRefreshTime { get; }
    int CurrentCoinCount { get; }
    int CurrentCurrenciesType { get; }
    void Open(Action callback);
    Ask Refresh();
    void ResRefresh(PKS_ZC_GET_SHOP pks);
    void ResRefresh(PKS_ZC_OPEN_SHOP pks);
    void ReLoad4Zero(IGoods _goods);
    /// <summary>
    /// GetGoods and FindGoods take an id and a type id, the two keys IGoods exposes as ID and
    /// TypeId.
    /// </summary>
    IGoods GetGoods(int id);
    IGoods FindGoods(int typeid);
}
