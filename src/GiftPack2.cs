/*
 * Tracks a level-gated fund: once the fund is bought, each GrowthFundExt row pays out when the
 * player reaches its Level. The constructor copies purchase details from row 1 of GrowthFund and
 * builds giftList with a parallel stateList (0 not claimable, 1 claimable, 2 claimed). It then
 * defers the first state computation to a coroutine, and IsInited turns true once that has run.
 * Update rebuilds states from the purchase flag and the server's claimed-level string, and
 * UpdateByLevel unlocks rows as the level rises. GetReward and OnGetReward claim one row through
 * the server, and GetEvent recomputes the red-dot flag after each change.
 */
using System.Collections.Generic;
using DataProperty;
using static NET;
using Message.Server.Game.Protocol;
using Message.Server.Game.Protocol.ZC;
using System;
using Debug = UnityEngine.Debug;

public class GiftPack2 : GiftPack
{
    bool mEvent = false;
    public List<Data> giftList = new List<Data>();
    public List<int> stateList = new List<int>();
    /// <summary>
    /// Purchase details are read once from GrowthFund row 1 and passed to PayForProduct; productId
    /// holds the Type column and productName holds the ProductId column.
    /// </summary>
    string productId; string productName; bool isPay; int money; string reward; int diamond1;

    public bool IsInited;

    Data mData;
    public GiftPack2(Data data, bool isPay, string str)
    {
        mData = data;

        Data d = DataListManager.inst.GetData("GrowthFund", 1);
        productId = d.GetString("Type");
        productName = d.GetString("ProductId");
        money = d.GetInt("Money");
        reward = d.GetString("Reward");
        diamond1 = d.GetInt("Diamond1");
        this.isPay = isPay;
        giftList.Clear();
        DataList list = DataListManager.inst.GetDataList("GrowthFundExt");
        for (int i = 0; i < list.Count; i++)
        {
            Data wd = list.GetByIndex(i);
            giftList.Add(wd);
            stateList.Add(0);
        }
        payStr = str;
        // The parameterless Update reads PLAYER.CurrentActorInfo.level, so it is handed to
        // DoWaitCurrentActor instead of being called here; payStr keeps the claim string until
        // then.
        GameManager.inst.StartCoroutine(GameManager.inst.DoWaitCurrentActor(Update));
    }

    public int ID
    {
        get { return mData.ID; }
    }
    public int GiftId
    {
        get { return mData.GetInt("giftId"); }
    }
    public string Name
    {
        get { return mData.Name; }
    }
    public bool IsOpen
    {
        get { return true; }
    }
    public bool Event
    {
        get { return mEvent; }
    }
    public bool IsPay { get { return isPay; } set { isPay = value; } }
    public int Money { get { return money; } }
    public string Reward { get { return reward; } }
    public int Diamond1 { get { return diamond1; } }
    public string StartTime
    {
        get { return string.Empty; }
    }
    public string EndTime
    {
        get { return string.Empty; }
    }

    public void Refresh()
    {

    }

    /// <summary>
    /// Returns the first row that the player's level reaches and that is not yet claimed, falling
    /// back to 0; for Levels 10, 20, 30 at level 25 with row 0 claimed, it returns 1.
    /// </summary>
    public int GetUIIdx()
    {
        for (int i = 0; i < giftList.Count; i++)
        {
            if (PLAYER.CurrentActorInfo.level >= giftList[i].GetInt("Level"))
            {
                if (stateList[i] != 2)
                    return i;
            }
        }
        return 0;
    }

    public void Pay()
    {
        GiftPackManager.curGiftPack = this;
        VIPManager.Inst.PayForProduct(productId, productName, money, PLAYER.PayServerID.ToString(), PLAYER.Currrencise[CurrenciesType.Diamond], 
                                        string.Empty, 0, 0, 1, "Diamond", 10);
    }

    /// <summary>
    /// 所有数据整理完之后在Update
    /// </summary>
    public void Update()
    {
        Update(isPay, payStr);
        IsInited = true;
    }

    /// <summary>
    /// str is a '|'-separated list of claimed Levels; a row whose Level appears becomes 2, and a
    /// row already at 2 stays 2 even if its Level is absent. Other rows become 1 if the fund is
    /// paid and the player's level reaches the row's Level, else 0. For Levels 10, 20, 30, str
    /// "10", paid, at level 25, the states are 2, 1, 0.
    /// </summary>
    public void Update(bool isPay, string str)
    {
        this.isPay = isPay;
        string[] sItems = str.Split('|');
        for (int i = 0; i < giftList.Count; i++)
        {
            foreach (var item in sItems)
            {
                if (ZALVEROUtil.ToInt(item) == giftList[i].GetInt("Level"))
                {
                    stateList[i] = 2;
                    break;
                }
            }
            if (stateList[i] != 2)
            {
                if (isPay && PLAYER.CurrentActorInfo.level >= giftList[i].GetInt("Level"))
                    stateList[i] = 1;
                else
                    stateList[i] = 0;
            }
        }

        GetEvent();
    }
    /// <summary>
    /// Only promotes rows from 0 to 1 when the new level reaches them; it never lowers a state and
    /// does nothing while the fund is unpaid.
    /// </summary>
    public void UpdateByLevel(int level)
    {
        if (isPay)
        {
            for (int i = 0; i < giftList.Count; i++)
            {
                int value = giftList[i].GetInt("Level");
                if (level >= value)
                {
                    if (stateList[i] == 0)
                    {
                        stateList[i] = 1;
                        GetEvent();
                    }
                }
            }
        }
    }

    /// <summary>
    /// index is one-based, since OnGetReward marks stateList[index - 1].
    /// </summary>
    public void GetReward(int index, int level)
    {
        GiftPackManager.curGiftPack = this;
        curIndex = index;
        GAME_REQ.Request_GrowthFund(level);
    }

    int curIndex;
    string payStr;
    public void OnGetReward(PKS_ZC_GET_GROWTH_FUND msg)
    {
        stateList[curIndex - 1] = 2;
        GetEvent();
        Panel_WelfareActivity panel = UI.GetPanel<Panel_WelfareActivity>();
        panel.Invalidate();
        List<string[]> msgList = new List<string[]>();
        // Builds name and count pairs for DoMsg, reading Ids and Nums as parallel lists. Ids below
        // 1000 are named through Coin, Ids strictly between 40000000 and 50000000 through the Pet
        // table, and all others through the Card table.
        for (int i = 0; i < msg.Ids.Count; i++)
        {
            string[] sValue = new string[2];
            if (msg.Ids[i] < 1000)
            {
                sValue[0] = Coin.QueryCoinNameCN(msg.Ids[i]);
            }
            else if (msg.Ids[i] > 40000000 && msg.Ids[i] < 50000000)
            {
                Data d = DataListManager.inst.GetData("Pet", msg.Ids[i]);
                sValue[0] = d.GetString("PetName");
            }
            else
            {
                Data d = DataListManager.inst.GetData("Card", msg.Ids[i]);
                sValue[0] = d.GetString("ItemName");
            }
            sValue[1] = msg.Nums[i].ToString();
            msgList.Add(sValue);
        }
        GameManager.inst.StartCoroutine(GameManager.inst.DoMsg(msgList));
    }

    void GetEvent()
    {
        // PLAYER.FinishSecRecharge mirrors the purchase flag on every call.
        if (this.IsPay)
            PLAYER.FinishSecRecharge = true;
        else
            PLAYER.FinishSecRecharge = false;
        mEvent = false;
        // The red dot shows while any row is claimable (state 1).
        for (int i = 0; i < stateList.Count; i++)
        {
            if (stateList[i] == 1)
            {
                mEvent = true;
                break;
            }
        }

        RedEventManager.inst.EventDic[RedEventManager.EventType.Gift2].Changed = true;
    }
}
