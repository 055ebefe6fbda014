// The PLAYER members of the bag, equipment and shop jobs.
using System;
using System.Collections.Generic;
using System.Linq;
using DataProperty;
using Share;

public static partial class PLAYER
{
    public static event EventHandler<EquipEventArgs> EquipItemChanged;

    /// <summary>Tells the screens that show a currency that the currencies were stored (Coin.SetCoinInfo).</summary>
    public static void RefreshCurrencies() { RefreshCurrenciesTask?.Invoke(); }

    /// <summary>Count held in the bag of the items of one type.</summary>
    public static int GetItemNum(int typeId)
    {
        return inven.Values.Where(card => card.type_id == typeId).Sum(card => card.pileNum);
    }

    /// <summary>The Limit row that opens a shop (ShopManager column OpenID), 0 when the shop is unknown.</summary>
    public static int GetOpenID(int shopId)
    {
        Data data = DataListManager.inst.GetData("ShopManager", shopId);
        return data == null ? 0 : data.GetInt("OpenID");
    }

    public static int GetPropID(string propName)
    {
        Data data = DataListManager.inst.GetDataList("NatureORM").Get(propName);
        return data == null ? 0 : data.ID;
    }

    public static string GetPropCNName(string propName)
    {
        Data data = DataListManager.inst.GetDataList("NatureORM").Get(propName);
        return data == null ? propName : data.GetString("NameCN");
    }

    public static string GetPropCNNameByID(int propId)
    {
        Data data = DataListManager.inst.GetDataList("NatureORM").Get(propId);
        return data == null ? string.Empty : data.GetString("NameCN");
    }

    /// <summary>The jewels in the bag whose grade the equipment takes.</summary>
    public static List<CardInfo> GetJewelListByEquip(CardInfo equip)
    {
        return JewelList.Values.Where(jewel => jewel.pileNum > 0 && equip.jewelGrade.Contains(jewel.JewelLevel)).ToList();
    }

    /// <summary>Those of them whose property is not inlaid in the equipment yet.</summary>
    public static List<CardInfo> GetSuitbleJewelList(CardInfo equip)
    {
        return GetJewelListByEquip(equip).Where(jewel =>
            !equip.jewelList.Concat(equip.jewelVIPList).Any(j => j != null && j.JewelPropAddition == jewel.JewelPropAddition)).ToList();
    }
}
