/*
 * Keeps the static pet tree model: every pet and ability book from the PetMounts and AbilitySlot
 * tables, grouped into nodes keyed by tree position, plus the daily resource claim and the red-dot
 * check. Init must run before the node, pet and book dictionaries are read, because their
 * initializers leave them empty. The daily claim is guarded by a PlayerPrefs flag per account:
 * GetSomethingEveryDay returns early once the flag is 1 and otherwise sends the request, and
 * ResGetSomethingEveryDay sets the flag and fires the stored callback. Two events let listeners
 * refresh on tree and coin changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataProperty;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;
using static NET;
using Share;
using UnityEngine;

/// <summary>
/// 魔宠树信息维护类
/// </summary>
public static class PetTree
{
    private static Callback_Request<PKS_ZC_PetResourcesList> callbackGetSomethingEveryDay;
    private static PKS_ZC_PetResourcesList callbackGetSomethingEveryDaypks = new PKS_ZC_PetResourcesList();
    /// <summary>
    /// 全部节点信息
    /// </summary>
    private static Dictionary<int, IPetNode> allNodes = new Dictionary<int, IPetNode>();
    /// <summary>
    /// 全部Pet信息
    /// </summary>
    private static Dictionary<int, IPetInfo> pets = new Dictionary<int, IPetInfo>();
    /// <summary>
    /// 全部Book信息
    /// </summary>
    private static Dictionary<int, IAbiltyBook> abilityBooks = new Dictionary<int, IAbiltyBook>();

    public static event Action refresh;
    public static event Action RefershCoin;

    /// <summary>
    /// Read from the game config on every access; IsCanUseBookshelf compares the player's book
    /// count against it.
    /// </summary>
    private static int booksLimit{
        get
        {
            return PLAYER.GameConfig.Get("PetTreebooksLimit").GetInt("default");
        }
    }
    private static int CoinNum
    {
        get
        {
            return 7;
        }
    }

    public static bool IsCanUseBookshelf
    {
        get
        {
            return BookDic.Count >= booksLimit;
        }
    }
    /// <summary>
    /// 书架界面信息集合
    /// </summary>
    public static Dictionary<int, IAbiltyBook> BookDic
    {
        get
        {
            return PLAYER.AbilityBooks;
        }
    }

    /// <summary>
    /// 点券数量
    /// </summary>
    public static int CoinCount
    {
        get
        {
            // Passes MyRefershCoin to the currency indexer along with the currency id.
            return PLAYER.Currrencise[CoinNum,MyRefershCoin];
        }
    }
    public static void MyRefershCoin()
    {
        if (RefershCoin != null)
            RefershCoin();
    }

    public static bool IsGetEveryday
    {
        get
        {
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_PETGET);
            // The timer refresh runs first on every read, before the account's PetGetDay flag is
            // checked; the flag counts only when it is present and equal to 1.
            return PlayerPrefs.HasKey("PetGetDay" + PLAYER.account_id) && PlayerPrefs.GetInt("PetGetDay" + PLAYER.account_id) == 1;
        }
    }

    public static void GetSomethingEveryDay(Callback_Request<PKS_ZC_PetResourcesList> callback = null)
    {
        if (IsGetEveryday)
            return;

        // The callback is stored after the request is sent, and each call replaces it, so only the
        // latest one fires.
        GAME_REQ.PetGetResource();
        callbackGetSomethingEveryDay = callback;
    }

    /// <summary>
    /// 更新领取每日资源状态
    /// </summary>
    public static void ResGetSomethingEveryDay(PKS_ZC_PetResourcesList pks)
    {
        PlayerPrefs.SetInt("PetGetDay" + PLAYER.account_id, 1);
        callbackGetSomethingEveryDaypks = pks;
        if (callbackGetSomethingEveryDay != null)
            callbackGetSomethingEveryDay(pks);
    }

    /// <summary>
    /// 全部节点信息集合
    /// </summary>
    public static Dictionary<int, IPetNode> AllNodes
    {
        get
        {
            if (allNodes == null)
            {
                allNodes = new Dictionary<int, IPetNode>();
                Init();
            }
            return allNodes;
        }
    }

    public static void Refresh()
    {
        if (refresh != null)
            refresh();
    }
    public static Dictionary<int, IPetInfo> Pets
    {
        get
        {
            return pets;
        }
    }
    public static Dictionary<int, IAbiltyBook> AbilityBooks
    {
        get
        {
            return abilityBooks;
        }
    }

    public static void Init()
    {
        DataList dataList = DataListManager.inst.GetDataList("PetMounts");
        foreach (var iter in dataList)
        {
            IPetInfo petInfo = new PetInfo(iter.Value);

            IPetNode node;
            // A node is created the first time its position appears and is then shared by every
            // pet and book at that position; each entry gets a back reference to its node.
            if (!allNodes.TryGetValue(petInfo.Position, out node))
            {
                node = new PetNode(petInfo.Position);
                allNodes[node.NodeNum] = node;
            }
            node.Petlist[petInfo.SubType] = petInfo;
            petInfo.PetNode = node;

            // Dictionary indexer assignment replaces any earlier pet with the same ID instead of
            // throwing.
            Pets[petInfo.ID] = petInfo;
        }
        {
            DataList dataList1 = DataListManager.inst.GetDataList("AbilitySlot");
            foreach (var iter in dataList1)
            {
                IAbiltyBook abiltyBook = new AbiltyBook(iter.Value);

                IPetNode node;
                if (!allNodes.TryGetValue(abiltyBook.Position, out node))
                {
                    node = new PetNode(abiltyBook.Position);
                    allNodes[node.NodeNum] = node;
                }
                node.BookList[abiltyBook.SubType] = abiltyBook;
                abiltyBook.PetNode = node;

                AbilityBooks[abiltyBook.ID] = abiltyBook;
            }
        }
    }

    public static void Close()
    {
        foreach (var value in AllNodes)
        {
            // Resets every node through AllNodes, while pets and books stay in their dictionaries.
            value.Value.Resetting();
        }
    }

    public static string Help
    {
        get
        {
            return "PetHelp";
        }
    }

    public static int HelpTitle
    {
        get
        {
            return 4041;
        }
    }
    public static void RefreshUIPetTree()
    {
        if (refresh != null)
            refresh();
    }

    /// <summary>
    /// 判断是否有红点提示
    /// </summary>
    public static bool IsHaveRedPoint
    {
        get
        {
            // The red dot shows when any pet can be got or illusioned, when any book slot is open
            // with a combinable book, or when the new-pet flag is set while the player owns
            // exactly one pet.
            if (Pets.Where((p) =>
                                {
                                    return p.Value.CanGet || p.Value.IsCanIllusion;
                                }).Count() > 0
                || AbilityBooks.Where((a) =>
                                {
                                    return a.Value.CanOpen && a.Value.Book.CanCombine;
                                }).Count() > 0
                || (PLAYER.isOpenNewPet && PLAYER.m_petInfo_list.Count == 1))
                return true;
            return false;
        }
    }
}
