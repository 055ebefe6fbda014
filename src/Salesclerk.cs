/*
 * Picks random shopkeeper dialogue for one shop. On construction it reads every ShopDialogue row
 * whose ShopID matches the shop's ID and sorts the DialogueIDs into an opening list (type 1) and a
 * sale list (type 2). Each read of the word properties then draws one entry from the matching
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataProperty;

public class Salesclerk : ISalesclerk
{
    private IShop shop;
    private List<int> open = new List<int>();
    private List<int> sale = new List<int>();
    private Random random = new Random();

    public Salesclerk(IShop shop)
    {
        this.shop = shop;
        InitDialogue();
    }

    public string Name
    {
        // Fixed name string, the same for every shop.
        get { return "佚名"; }
    }

    public string Icon
    {
        get { return shop.ShopData.GetString("NPCImage"); }
    }

    public string OpenWord
    {
        // At least one type-1 row must exist for this shop, because the draw is taken modulo the
        // list count. With three lines, a draw of 47 picks 47 % 3 = 2.
        get { return TEXT.LABEL(open[random.Next(100) % open.Count]); }
    }

    public string SellWord
    {
        get { return TEXT.LABEL(sale[random.Next(100) % sale.Count]); }
    }

    public IShop Shop
    {
        get { return shop; }
    }

    private void InitDialogue()
    {
        DataList tdlist = DataListManager.inst.GetDataList("ShopDialogue");

        IEnumerable<KeyValuePair<int, Data>> linq = from KeyValuePair<int, Data> data in tdlist
            where data.Value.GetInt("ShopID") == shop.ID
            select data;
        foreach (KeyValuePair<int, Data> data in linq)
        {
            // Rows with any other DialogueType are skipped.
            switch (data.Value.GetInt("DialogueType"))
            {
                case 1:
                    open.Add(data.Value.GetInt("DialogueID"));
                    break;
                case 2:
                    sale.Add(data.Value.GetInt("DialogueID"));
                    break;
            }
        }
    }
}
