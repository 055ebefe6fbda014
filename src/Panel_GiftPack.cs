/*
 * Shows a triggered gift offer. Init fills the title, description, old and new price and reward
 * icons from the goods and its Shop_TriggerGift row, then previews the first unclaimed tier of the
 * AccumulateDiamond gift pack. OnOpen starts a countdown to the goods' end time; at zero the goods
 * is removed from the NewGift shop list and the panel hides. Buying sends a request and, when Init
 * found that this price covers the rest of the previewed tier, redraws that tier as state 1;
 * otherwise the panel closes. OnAwake must run before Init, since it fills the dictionaries and
 * grids.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using DataProperty;

public class Panel_GiftPack : IPanel
{
    private IGoods myGoods;
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    Transform grid;
    Transform grid2;


    public void Init(IGoods myGoods)
    {
        this.myGoods = myGoods;
        DataProperty.Data d = DataProperty.DataListManager.inst.GetData("Shop_TriggerGift", myGoods.TypeId);
        mLabels["Title"].text = (myGoods as Share.CardInfo).CNName;
        // The description is chosen in priority order: IsPop TRUE, then LevelMix of 57 or more,
        // then HoldTime 365, otherwise the default text.
        if (d.GetString("IsPop") == "TRUE")
        {
            mLabels["Content"].text = Mu3.TEXT.LABEL("EquipGiftDesc");
        }
        else if (d.GetInt("LevelMix") >= 57)
        {
            if ((myGoods as Share.CardInfo).NeedUnlock)
            {
                // LockSec / 3600 / 24 uses integer division to give whole days. For example,
                // 200000 seconds gives 55 hours, then 2 days.
                mLabels["Content"].text = Mu3.TEXT.LABEL("EquipGiftDesc") + string.Format(Mu3.TEXT.LABEL("ItemUnlockTime2"), (myGoods as Share.CardInfo).LockSec / 3600 / 24);
            }
            else
            {
                mLabels["Content"].text = Mu3.TEXT.LABEL("EquipGiftDesc");
            }
        }
        else if (d.GetInt("HoldTime") == 365)
        {
            mLabels["Content"].text = Mu3.TEXT.LABEL("EquipGiftBox1");
        }
        else
        {
            mLabels["Content"].text = Mu3.TEXT.LABEL("EquipGiftBox");
        }

        // 用description和labelNmae填充的，就以description描述为准
        string desc = Mu3.TEXT.LABEL(d.GetString("Description"));
        if (!string.IsNullOrEmpty(desc))
            mLabels["Content"].text = desc;

        mLabels["Price1"].text = Mu3.TEXT.LABEL("PriceOld") + "      " + myGoods.Price1;
        mLabels["Price2"].text = Mu3.TEXT.LABEL("PriceNow") + "      " + myGoods.Price2;
        mLabels["Diamond"].text = myGoods.Price2.ToString();
        InitReward(myGoods.RewardList);

        // The preview grid is emptied on each Init so that only one tier item remains.
        while (grid2.childCount > 0)
            GameObject.DestroyImmediate(grid2.GetChild(0).gameObject);

        string name = "AccumulateDiamond";

        GiftPack9 pack = (GiftPack9)GiftPackManager.GetGiftByName(name);
        GiftPackManager.curGiftPack = pack;
        pack.Refresh();
        // Only the first tier with state 0 is shown. gp9 and isCanGet are set only when such a
        // tier exists; otherwise they keep their earlier values.
        for (int i = 0; i < pack.giftList.Count; i++)
        {
            DataProperty.Data info = pack.giftList[i];
            ListItem_WelfareActivity item = null;

            if (pack.stateList[i] == 0)
            {
                item = UI.CreateListItem<ListItem_WelfareActivity>(grid2, Vector3.zero);
                item.gameObject.SetActive(true);

                item.InitGift9(info, pack.stateList[i], pack.AlreadyPay, true);
                gp9 = i;

                // For example, a tier of 500 diamonds with 300 already paid needs 200 more, so a
                // price of 200 or more sets isCanGet.
                if (info.GetInt("Diamond") - pack.AlreadyPay <= myGoods.Price2)
                {
                    isCanGet = true;
                }
                else
                {
                    isCanGet = false;
                }
                break;
            }
        }
    }

    private int gp9;
    private bool isCanGet;

    protected override void OnOpen()
    {
        UI.GetPanel<Panel_Resources>().SetVisible(true);

        SOUND.PlaySound(SOUND_PATH.BtnClick6);

        // Stops a countdown left from an earlier opening before starting one for the current
        // goods. Starting by name is what lets the named StopCoroutine stop it.
        StopCoroutine("DoTimer");
        TimeSpan ts = myGoods.EndTime - RefreshTimer.inst.GetSyncTime();
        StartCoroutine("DoTimer", ts);

        transform.localPosition = Vector3.forward * -500f;

        ResetScrollView();
    }

    private void ResetScrollView()
    {
        // Disabling a running SpringPanel and zeroing the clip offset puts the reward list back at
        // its start on every opening.
        UIScrollView sv = grid.parent.GetComponent<UIScrollView>();
        UIPanel pa = sv.GetComponent<UIPanel>();
        if (sv.GetComponent<SpringPanel>() != null)
            sv.GetComponent<SpringPanel>().enabled = false;
        pa.clipOffset = new Vector2(0, 0);
        pa.transform.localPosition = new Vector3(0, 30, 0);
    }

    void ClearGrid()
    {
        while (grid.childCount > 0)
            GameObject.DestroyImmediate(grid.GetChild(0).gameObject);
    }

    void InitReward(List<PLAYER.RewardInfo> rewardList)
    {
        ClearGrid();
        for (int i = 0; i < rewardList.Count; i++)
        {
            ListItem_ItemNew item = UI.CreateListItem<ListItem_ItemNew>(grid, Vector3.zero);
            int id = 0;

            // An ID containing JOB gets the actor's JobItemId padded to two digits, so JobItemId 7
            // turns JOB into 07. The replaced ID is written back into the reward list itself.
            if(rewardList[i].ID.Contains("JOB"))
            {
                string job=string.Empty;
                int jobid=PLAYER.CurrentActor.jobData.GetInt("JobItemId");
                if(jobid < 10)
                {
                    job="0"+jobid;
                }
                else
                {
                    job=jobid.ToString();
                }

                rewardList[i].ID = rewardList[i].ID.Replace("JOB",job);

            }

            id = int.Parse(rewardList[i].ID);

            // The numeric id picks the display: below 1000 a plain item, strictly between 40000000
            // and 50000000 a pet from the Pet table, and anything else a card from the Card table.
            if (id < 1000)
            {
                item.Init(id, ZALVEROUtil.ToInt(rewardList[i].Num), true);
            }
            else if (id > 40000000 && id < 50000000)
            {
                DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Pet", id);
                Share.PetInfo info = new Share.PetInfo(data);
                item.Init(info, 0);
                item.EnableDrag();
                // A pet reward with a count of 0 or an empty count is shown, and stored back, as
                // 1.
                if (rewardList[i].Num == "0" || string.IsNullOrEmpty(rewardList[i].Num))
                {
                    rewardList[i].Num = "1";
                }
                item.SetCount(ZALVEROUtil.ToInt(rewardList[i].Num));
                item.setEff(true, "UI_Overstory");
            }
            else
            {
                DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Card", id);
                Share.CardInfo info = new Share.CardInfo(data);
                item.Init(info, false, false, true);
                item.EnableDrag();
                item.SetCount(ZALVEROUtil.ToInt(rewardList[i].Num));
                if (info.Type == 4 || info.Quality > 5)
                {
                    item.setEff(false, "UI_Overstory");
                }

            }
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Counts down in hours (with days folded in), minutes and seconds. Each frame it decrements
    /// once if at least a second of Time.time has passed. For example, 1 day 2 h 3 m 4 s starts at
    /// 26:3:4. A span at or below zero starts at 0:0:0 and ends at once.
    /// </summary>
    IEnumerator DoTimer(TimeSpan ts)
    {
        float lastTime = Time.time;
        int hour = ts.TotalSeconds > 0 ? ts.Days * 24 + ts.Hours : 0;
        int minute = ts.TotalSeconds > 0 ? ts.Minutes : 0;
        int second = ts.TotalSeconds > 0 ? ts.Seconds : 0;

        string str = hour + TEXT.LABEL("HOURS") + minute + TEXT.LABEL("MINUTES1") + second + TEXT.LABEL("Second");
        mLabels["Timer"].text = TEXT.LABEL("PetGiftTime") + str;

        while (hour > 0 || minute > 0 || second > 0)
        {
            if (Time.time - lastTime >= 1)
            {
                second--;
                if (second < 0)
                {
                    second = 59;
                    minute--;
                }
                if (minute < 0)
                {
                    minute = 59;
                    hour--;
                }

                if (hour < 0)
                    hour = 0;

                lastTime = Time.time;

                str = hour + TEXT.LABEL("HOURS") + minute + TEXT.LABEL("MINUTES1") + second + TEXT.LABEL("Second");
                mLabels["Timer"].text = TEXT.LABEL("PetGiftTime") + str;
            }

            yield return new WaitForEndOfFrame();
        }

        mLabels["Timer"].text = string.Empty;
        // At zero the goods leaves the NewGift shop list, and an open shop is refreshed so it no
        // longer lists it.
        PLAYER.Shoplist[(int)ShopType.NewGift].Goods.Remove(myGoods);
        if (UI.IsPanelVisible<Panel_ShopSystem>())
        {
            UI.GetPanel<Panel_ShopSystem>().OnRefresh();
        }
        SetVisible(false);
    }

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_GiftPack>(this);

        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        grid = transform.Find("ScrollView/Grid");
        grid2 = transform.Find("ScrollView2/Grid");

        UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnBuyBtnClick;
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseClick;
    }

    void OnCloseClick(GameObject go)
    {
        // Panel_Resources, shown by OnOpen, is hidden again only when the shop is not open.
        if (!UI.IsPanelVisible<Panel_ShopSystem>())
        {
            UI.SetVisiblePanel<Panel_Resources>(false);
        }
        SetVisible(false);
    }

    void OnBuyBtnClick(GameObject go)
    {
        // With too little of the goods' currency, the pay dialog opens and no request is sent.
        if (PLAYER.Currrencise[myGoods.CurrentCurrenciesType] < myGoods.Price2)
        {
            UI.MessageBox_YesNo(TEXT.MESSAGE("NOTENOUGH_DIAMOND"), UI.PayBoxCallBack, "UI");
            return;
        }

        NET.GAME_REQ.Request_BuyGiftShop(myGoods.TypeId);

        // isCanGet comes from Init. The tier at gp9 is redrawn locally with state 1 right after
        // the request is sent, without waiting for a reply.
        if (isCanGet)
        {
            while (grid2.childCount > 0)
                GameObject.DestroyImmediate(grid2.GetChild(0).gameObject);

            string name = "AccumulateDiamond";

            GiftPack9 pack = (GiftPack9)GiftPackManager.GetGiftByName(name);
            GiftPackManager.curGiftPack = pack;

            DataProperty.Data info = pack.giftList[gp9];
            ListItem_WelfareActivity item = null;

            item = UI.CreateListItem<ListItem_WelfareActivity>(grid2, Vector3.zero);
            item.gameObject.SetActive(true);
            item.InitGift9(info, 1, pack.AlreadyPay, true);
        }
        else
        {
            if (!UI.IsPanelVisible<Panel_ShopSystem>())
            {
                UI.SetVisiblePanel<Panel_Resources>(false);
            }
            SetVisible(false);
        }
    }
}
