/*
 * Shows the result of a team boss fight from a PKS_ZC_DUNGEON_REWARD message. Init sets the rank
 * badge or number and the gold factor for that rank from ConstConfig. It shows either the kill
 * reward or the killer's name and camp, fills one grid with reward items and another with a damage
 * bar for each ranked player, and writes the tip lines. OnOpen plays sounds, restores the time
 * scale after a short delay, starts a sixty-second countdown that closes the panel through Invoke,
 * and shows the reward view. The Rank button swaps between the reward and ranking views.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DataProperty;
using Share;
using UnityEngine;
using Message.Server.Game.Protocol.ZC;

public class Panel_WorldBossRes : IPanel
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    UITexture titleTexture;
    Transform gridRank;    //排名
    Transform grid;   //总的boss奖励
    Transform killReward;
    Transform hero;
    Transform rank;
    Transform all;

    public Panel_WorldBossRes() : base()
    {
    }

    public void Init(PKS_ZC_DUNGEON_REWARD resMsg)
    {
        titleTexture.mainTexture = ResManager.inst.ResLoad("UI/Texture/JJC/jjc_word_vicotry", typeof(Texture)) as Texture;
        // Below 4 the number is hidden and the sprite for rank 1, 2 or 3 is enabled. A rank of
        // zero or less would enable none of the three sprites.
        if (resMsg.teamBossReward.rank < 4)
        {
            mLabels["RankValue"].enabled = false;
            mSprites["Rank1"].enabled = resMsg.teamBossReward.rank == 1;
            mSprites["Rank2"].enabled = resMsg.teamBossReward.rank == 2;
            mSprites["Rank3"].enabled = resMsg.teamBossReward.rank == 3;
        }
        else
        {
            mLabels["RankValue"].enabled = true;
            mLabels["RankValue"].text = resMsg.teamBossReward.rank.ToString();
        }
        
        var factorData = DataListManager.inst.GetData("ConstConfig", 1);
        var factorDic = new Dictionary<int, float>();
        // TeamBossRankFactor holds rank:factor pairs joined by '|'. For example, "1:2|2:1.5" gives
        // {1: 2, 2: 1.5}, and a repeated rank would make Add throw.
        var tempList = factorData.GetString("TeamBossRankFactor").Split('|');
        foreach (var item in tempList)
        {
            var temp1 = item.Split(':');
            factorDic.Add(ZALVEROUtil.ToInt(temp1[0]), ZALVEROUtil.ToFloat(temp1[1]));
        }

        // A rank with no factor entry leaves the GoldTimes label empty.
        if (factorDic.ContainsKey(resMsg.teamBossReward.rank))
        {
            mLabels["GoldTimes"].text = "（" + TEXT.LABEL("GoldTimes") + factorDic[resMsg.teamBossReward.rank] + "）";
        }
        else
        {
            mLabels["GoldTimes"].text = string.Empty;
        }


        var camp = string.Empty;
        // A single pass sums the damage of every ranked entry and picks the killer's camp sprite
        // name.
        var allDamage = CalcAllDamage(resMsg.teamBossReward.rankList, resMsg.teamBossReward.heroName, out camp);

        // The killer is matched by display name. Only the killer sees the kill reward block;
        // everyone else sees who made the kill.
        if (resMsg.teamBossReward.heroName == PLAYER.CurrentActorInfo.name)
        {
            mLabels["KillReward"].text = TEXT.LABEL("KillReward");
            killReward.gameObject.SetActive(true);
            hero.gameObject.SetActive(false);

            foreach (var pkb in resMsg.teamBossReward.Rewards)
            {
                if (pkb.RewardId == (int)CurrenciesType.Gold || pkb.RewardId == (int)CurrenciesType.CampContemn)
                {
                    // The label key is the coin name plus Value2 for the kill reward, or plus
                    // Value1 for the normal rewards below. For this reason only Gold and
                    // CampContemn have labels here.
                    mLabels[Coin.QueryCoinName(pkb.RewardId) + "Value2"].text = pkb.Number.ToString();
                }
            }
        }
        else
        {
            mLabels["KillReward"].text = TEXT.LABEL("FinishHero");
            killReward.gameObject.SetActive(false);
            hero.gameObject.SetActive(true);
            mLabels["PName"].text = resMsg.teamBossReward.heroName; 
            mSprites["PCamp"].spriteName = camp;
        }

        ClearGrid(grid);
        ClearGrid(gridRank);

        foreach (var leader in resMsg.Rewards)
        {
            if (leader.RewardId == (int)CurrenciesType.Gold || leader.RewardId == (int)CurrenciesType.CampContemn)
            {
                mLabels[Coin.QueryCoinName(leader.RewardId) + "Value1"].text = leader.Number.ToString();
            }
            else if (leader.RewardId == (int)CurrenciesType.PartnerVit)
            {
                // PartnerVit rewards are not shown as items; their amount is subtracted from the
                // local PartnerVit currency instead.
                PLAYER.Currrencise[CurrenciesType.PartnerVit] -= leader.Number;
            }
            else
            {
                var item = UI.CreateListItem<ListItem_ItemNew>(grid, Vector3.zero);
                // The RewardId range decides how the item is built. Below 1000 the id is passed
                // directly, ids between 40000000 and 50000000 are read from the Pet table, and
                // anything else is read from the Card table.
                if (leader.RewardId < 1000)
                {
                    item.Init(leader.RewardId, leader.Number, true);
                }
                else if (leader.RewardId > 40000000 && leader.RewardId < 50000000)   // pet
                {
                    var dictionary = DataListManager.inst.GetData("Pet", leader.RewardId);
                    var petInfo = new PetInfo(dictionary);
                    item.Init(petInfo, leader.Number);
                    item.SetCount(leader.Number);
                }
                else
                {
                    var dictionary = DataListManager.inst.GetData("Card", leader.RewardId);
                    var cardInfo = new CardInfo(dictionary);
                    item.Init(cardInfo, false, false, true);
                    item.SetCount(leader.Number);
                }

                item.HideRedDot();
            }
        }

        // An empty reward list shows NoDamage without looking at the count. Otherwise, a remaining
        // count of zero or below shows NoCount.
        if (resMsg.Rewards.Count == 0)
        {
            mLabels["Tip"].text = TEXT.MESSAGE("NoDamage");
        }
        else if (PLAYER.Currrencise[CurrenciesType.TeamBossDungeonCount] <= 0)
        {
            mLabels["Tip"].text = TEXT.MESSAGE("NoCount");
        }
        else
        {
            mLabels["Tip"].text = string.Empty;
        }

        grid.GetComponent<UIGrid>().Reposition();

        {
            foreach (var damageBar in resMsg.teamBossReward.rankList)
            {
                var item = UI.CreateListItem<ListItem_WorldBossRes>(gridRank, Vector3.zero);
                // Each bar receives the summed damage of all entries along with its own entry.
                item.Init(damageBar, allDamage);
            }
            mLabels["RankTip"].text = "[FAFF2B]BOSS " + PLAYER.curTBDInfo.BossName + TEXT.LABEL("bei") + TEXT.LABEL("BeiKill") + resMsg.teamBossReward.heroName;              
            var targetStr = string.Empty;
            // GetTodayCount returns the TeamBossDungeonCount currency, and the count is added to
            // the text only when it is positive.
            var todayCount = GetTodayCount();
            if(todayCount > 0) 
                targetStr = "(" +  TEXT.LABEL("TodayRes") + "[FAFF2B]" + todayCount + TEXT.LABEL("ci") + ")";
            mLabels["Text"].text = TEXT.LABEL("GetRes") + targetStr;

            gridRank.GetComponent<UIGrid>().Reposition();
        }
    }

    /// <summary>
    /// DestroyImmediate lowers childCount on each pass; a deferred Destroy would keep the loop
    /// running forever.
    /// </summary>
    void ClearGrid(Transform grid)
    {
        while (grid.childCount > 0)
        {
            GameObject.DestroyImmediate(grid.GetChild(0).gameObject);
        }
    }
    
    int CalcAllDamage(List<PKS_ZC_DAMAGE_RANK> list, string heroName, out string camp)
    {
        int damageValue = 0;
        camp = string.Empty;
        foreach (var damageBar in list)
        {
            damageValue += damageBar.damage;
            if (damageBar.name == heroName)
	        {
                // Camp 1 maps to the zylm sprite and any other value to hjwd. If the killer is not
                // in the list, camp stays empty.
                camp = damageBar.camp == 1 ? "zylm" : "hjwd";
            }
        }
        return damageValue;
    }

    int GetTodayCount()
    {
        var tempData = DataListManager.inst.GetData("Activity", (int)EventCategory.TeamBossDungeon);
        return PLAYER.Currrencise[CurrenciesType.TeamBossDungeonCount];
    }

    void OnBackBtnClick(GameObject go)
    {
        SetVisible(false, false);
    }



    /// <summary>
    /// When the countdown ends, the method named by finishCall is run on this component through
    /// Invoke. With 60 seconds, minute is 1 and second is 0, so the ss format first reads 00, then
    /// 59, 58 and so on down to 00.
    /// </summary>
    System.Collections.IEnumerator DoTimer(int seconds, UILabel label, string finishCall)
    {
        float lastTime = Time.time;
        int hour = 0;
        int minute = seconds / 60;
        int second = seconds % 60;
        DateTime dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, minute, second);
        label.text = TEXT.LABEL("LastTime") + "[FF4A4A]" + string.Format("{0:ss}", dt);
        while (hour > 0 || minute > 0 || second > 0)
        {
            if (Time.time - lastTime >= 1.0f)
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
                {
                    hour = 0;
                }
                lastTime = Time.time;
                dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, minute, second);
                label.text = TEXT.LABEL("LastTime") + "[FF4A4A]" + string.Format("{0:ss}", dt);
            }
            yield return new WaitForEndOfFrame();
        }
        Invoke(finishCall, 0);
    }

    protected override void OnOpen()
    {
        PLAYER.DisableAutoHuntMode();
        if (UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt())
            PLAYER.ResetAuto(false);
        StartCoroutine(SOUND.PlaySoundDelay("Sound/system/dun_complete2", 0.15f));
        StartCoroutine(SOUND.PlaySoundDelay("Sound/system/jjc_huanhu", 0.3f));
        StartCoroutine(DoTimer(60, mLabels["Timer"], "Close"));
        // The 0.41-second delay comes after both sound delays of 0.15 and 0.3 seconds.
        StartCoroutine(Open_delaytime(0.41f));
        rank.gameObject.SetActive(false);
        all.gameObject.SetActive(true);
        mLabels["BRank"].text = TEXT.LABEL("CheckRank");
    }

    IEnumerator Open_delaytime(float delaytime)
    {
        yield return  new WaitForSeconds(delaytime);
        // Restores normal game speed and sets the fixed physics step to 0.03 times that scale.
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.03f * Time.timeScale;
        SOUND.PlaySound("Sound/system/sys_status_wiz_up");
    }

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_WorldBossRes>(this);
        EnableFade(0.3f, 0.15f);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        titleTexture = transform.FindChild("Texture").GetComponent<UITexture>();
        grid = transform.Find("All/Item/ItemRoot/GridRoot");
        gridRank = transform.Find("Rank/ScrollView/Grid");
        killReward = transform.Find("All/killReward");
        hero = transform.Find("All/hero");
        rank = transform.Find("Rank");
        all = transform.Find("All");
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnBackBtnClick;
        UIEventListener.Get(mSprites["Rank"].gameObject).onClick = OnRankBtnClick;
    }

    void OnRankBtnClick(GameObject go)
    {
        // OnOpen starts the two views in opposite states, so each click swaps which one is
        // visible. The button label then follows the rank view.
        all.gameObject.SetActive(!all.gameObject.activeSelf);
        rank.gameObject.SetActive(!rank.gameObject.activeSelf);
        if (rank.gameObject.activeSelf)
        {
            mLabels["BRank"].text = TEXT.LABEL("ReturnRes");
        }
        else
        {
            mLabels["BRank"].text = TEXT.LABEL("CheckRank");
        }
    }

    /// <summary>
    /// DoTimer calls this through Invoke with the string "Close", so renaming the method would stop
    /// the automatic close.
    /// </summary>
    void Close()
    {
        OnBackBtnClick(null);
    }
}
