/*
 * Decides and reports for the current player whether a dungeon can be entered, runs the dungeon
 * lottery round trip, rates dungeon stars, steers team-dungeon auto-movement along configured
 * points, checks whether an item can be built from inventory, and drives equipment-upgrade hints,
 * tier summaries and quality frames. ShowLimitInfomation checks in a fixed order and stops at the
 * first failure with a floating message. SelectLottery stores a callback in the shared
 * lotteryCallback field, and OnDungeonLetteryReward later hands the server reply to it.
 * LoadDungeonPoints and SetDungeonInitPos must run before Dungeon_MoveNextPoint, which reads the
 * pointList, needCheck and mBeginPos they set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Share;
using Util;
using DataProperty;

public static partial class PLAYER
{
    /// <summary>
    /// Checks entry rules in this order: pre-open state, feature unlock for the dungeon type,
    /// player level, then main-quest progress. It shows a floating message for the first rule that
    /// fails and returns. When all pass it returns without a message or any other effect, so
    /// callers cannot tell from this method alone whether entry is allowed.
    /// </summary>
    public static void ShowLimitInfomation(DungeonInfo info)
    {
        string msg = string.Empty;

        if (info.DungeonStat == DungeonInfo.DUNGEON_STAT.PRE_OPEN)
        {
            msg = string.Format(TEXT.MESSAGE("PreDungeonNotOpen"));

            UI.FloatingBox(msg);
            return;
        }

        // Types not listed in the switch keep lockStat false, so they stop at the unlock check
        // with msg still empty.
        bool lockStat = false;

        switch (info.DungeonType)
        {
            case (int)DungeonInfo.TYPE.NORMAL:
                // Each dungeon type has its own unlock id for Verification.Verify. The three team
                // coin, exp and plain team types share the same "TeamDungeonNotOpen" text.
                lockStat = Verification.Verify(59, CurrentActor);
                msg = TEXT.MESSAGE("NormalDungeonNotOpen");
                break;
            case (int)DungeonInfo.TYPE.ELITE:
                lockStat = Verification.Verify(6, CurrentActor);
                msg = TEXT.MESSAGE("EliteDungeonNotOpen");
                break;
            case (int)DungeonInfo.TYPE.COIN:
                lockStat = Verification.Verify(69, CurrentActor);
                msg = TEXT.MESSAGE("CoinDungeonNotOpen");
                break;
            case (int)DungeonInfo.TYPE.EXP:
                lockStat = Verification.Verify(70, CurrentActor);
                msg = TEXT.MESSAGE("ExpDungeonNotOpen");
                break;
            case (int)DungeonInfo.TYPE.TREASURE:
                lockStat = Verification.Verify(71, CurrentActor);
                msg = TEXT.MESSAGE("TreasureDungeonNotOpen");
                break;
            case (int)DungeonInfo.TYPE.TEAM:
                lockStat = Verification.Verify(92, CurrentActor);
                msg = TEXT.MESSAGE("TeamDungeonNotOpen");
                break;
            case (int)DungeonInfo.TYPE.TEAM_COIN:
                lockStat = Verification.Verify(93, CurrentActor);
                msg = TEXT.MESSAGE("TeamDungeonNotOpen");
                break;
            case (int)DungeonInfo.TYPE.TEAM_EXP:
                lockStat = Verification.Verify(94, CurrentActor);
                msg = TEXT.MESSAGE("TeamDungeonNotOpen");
                break;
            case (int)DungeonInfo.TYPE.TEAM_GUARD:
                lockStat = Verification.Verify(95, CurrentActor);
                msg = TEXT.MESSAGE("TeamGuardDungeonNotOpen");
                break;
            case (int)DungeonInfo.TYPE.TEAM_TREASURE:
                lockStat = Verification.Verify(96, CurrentActor);
                msg = TEXT.MESSAGE("TeamTreasureDungeonNotOpen");
                break;
        }

        if (!lockStat)
        {
            UI.FloatingBox(msg);
            return;
        }

        //先检查等级限制
        bool isLevelOpen = info.LevelReq <= CurrentActorInfo.level;
        // The check compares against info.LevelReq, but the message shows info.OpenLevel as the
        // required level.
        if (!isLevelOpen)
        {
            int needLevel = info.OpenLevel;
            msg = string.Format(TEXT.MESSAGE("FunctionOpenLevelLimit"), needLevel);
            UI.FloatingBox(msg);
            return;
        }

        //主线任务检查
        bool isFinished = true;
        // Passes when the current main quest is past TaskReq, or is TaskReq and complete.
        isFinished = (info.TaskReq < QuestManager.curMainQuest.ID) || ((info.TaskReq == QuestManager.curMainQuest.ID) && QuestManager.curMainQuest.IsComplete);
        if (!isFinished)
        {
            // The quest row is looked up by info.TaskReq so the message can name that quest's
            // caption_title.
            Data questData = DataListManager.inst.GetData("Quest", info.TaskReq);
            msg = string.Format(TEXT.MESSAGE("Dungeon_TaskNotComplete1"), questData.GetString("caption_title"));
            UI.FloatingBox(msg);
            return;
        }
    }

    /// <summary>
    /// Fills the lottery card panel with the server's item list first, then hands control to
    /// GameManager.DungeonResPanel.
    /// </summary>
    public static void OnDungeonLettery(Message.Server.Game.Protocol.ZC.PKS_ZC_DUNGEON_LOTTERY_LIST msg)
    {
        Panel_DungeonResCard pannel = UI.GetPanel<Panel_DungeonResCard>();
        pannel.Init(msg.itemList);
        Singleton<GameManager>.inst.DungeonResPanel();
    }

    /// <summary>
    /// Shows the wait indicator, sends the chosen step to the server and keeps the callback in the
    /// shared lotteryCallback field. A later call replaces any callback still stored. The reply
    /// comes back through OnDungeonLetteryReward.
    /// </summary>
    public static void SelectLottery(Int32 step, NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_DUNGEON_LOTTERY_REWARD> callback)
    {
        UI.Wait(true, null);
        NET.GAME_REQ.Request_DungeonLettery(step);
        lotteryCallback = callback;
    }

    /// <summary>
    /// Forwards the server's lottery reward to the callback stored by SelectLottery. With no
    /// callback stored the reply is dropped. The field is not cleared here, so the same callback
    /// also gets any later reply.
    /// </summary>
    public static void OnDungeonLetteryReward(Message.Server.Game.Protocol.ZC.PKS_ZC_DUNGEON_LOTTERY_REWARD msg)
    {
        if (lotteryCallback != null)
        {
            lotteryCallback(msg);
        }
    }


    /// <summary>
    /// Registers dungeon types 1 and 2 as handled on the client. Calling it twice adds duplicates,
    /// which does not change the Contains checks in SetDungeonInClient.
    /// </summary>
    private static void InitDungeonOnClientList()
    {
        mDungeonOnClientList.Add(1);
        mDungeonOnClientList.Add(2);
    }

    /// <summary>
    /// Resets the flag first so a value left over from the previous dungeon does not carry over.
    /// Normal dungeons test CurDungeonInfo.DungeonType against the list. The wonderland branch
    /// tests the fixed type 4, so with only 1 and 2 added by InitDungeonOnClientList it stays false
    /// unless 4 is added elsewhere.
    /// </summary>
    public static void SetDungeonInClient(bool isWonderLand)
    {
        mDungeonInClient = false;

        if (!isWonderLand)
        {
            if (mDungeonOnClientList.Contains(CurDungeonInfo.DungeonType))
            {
                mDungeonInClient = true;
            }
        }
        else
        {
            if (mDungeonOnClientList.Contains(4))
            {
                mDungeonInClient = true;
            }
        }
    }

    /// <summary>
    /// Returns whatever the last SetDungeonInClient call decided. It is false before any call.
    /// </summary>
    public static bool IsDungeonOnClient
    {
        get { return mDungeonInClient; }
    }

    /// <summary>
    /// Sets bit starIndex in baseStar. The index is masked to 0–31 so the shift stays within an
    /// int. Example: baseStar 1 and starIndex 2 give 1 | 4 = 5.
    /// </summary>
    private static int GetStarStatus(int baseStar, int starIndex)
    {

        baseStar |= 1 << (starIndex & 31);

        return baseStar;
    }

    /// <summary>
    /// Returns a bit mask rather than a count. Bit 0 is always set for clearing the dungeon, and
    /// bits 1 and 2 are set when the first and second star conditions pass. Only the first two
    /// conditions in the list are read. A list with fewer entries stops early, so the result ranges
    /// from 1 (0b001) to 7 (0b111).
    /// </summary>
    private static int CheckDungeonStar(List<StarCondition> list)
    {
        int star = 1;


        for (int i = 0; i < 2; i++)
        {
            if (i >= list.Count)
                break;
            StarCondition sc = list[i];

            switch (sc.Type)
            {
                case StarConditionType.Time:
                    {
                        // Elapsed time since DungeonStartTime in synced server time. Only the
                        // minutes and seconds fields are combined, so 2 minutes 5 seconds gives
                        // 125, which must be below sc.Num to pass.
                        TimeSpan ts = Singleton<RefreshTimer>.inst.GetSyncTime() - DungeonStartTime;
                        if (ts.Minutes * 60 + ts.Seconds < sc.Num)
                        {
                            star = GetStarStatus(star, i + 1);
                        }

                    }
                    break;
                case StarConditionType.RestBlood:
                    {
                        int hp = PLAYER.Nature[NatureType.CAL_HP];
                        int maxhp = PLAYER.Nature[NatureType.PRO_MAX_HP];

                        // Remaining HP as a percentage. Example: 300 of 400 HP gives 75, which
                        // passes when sc.Num is below 75.
                        if (((float)hp / (float)maxhp) * 100f > sc.Num)
                        {
                            star = GetStarStatus(star, i + 1);
                        }
                    }
                    break;
                case StarConditionType.CriticalTime:
                    if (CritCnt > sc.Num)
                    {
                        star = GetStarStatus(star, i + 1);
                    }
                    break;
                case StarConditionType.Dodge:
                    if (DodgeCnt > sc.Num)
                    {
                        star = GetStarStatus(star, i + 1);
                    }
                    break;
                case StarConditionType.HitRate:
                    // HitRate is scaled by 100 before the comparison, so sc.Num is read as a
                    // percentage.
                    if (HitRate * 100 > sc.Num)
                    {
                        star = GetStarStatus(star, i + 1);
                    }
                    break;
                case StarConditionType.BeenCriticalTime:
                    // Unlike the other counters, this condition passes when the count is below the
                    // threshold, meaning fewer critical hits taken.
                    if (BeenCritCnt < sc.Num)
                    {
                        star = GetStarStatus(star, i + 1);
                    }
                    break;
            }
        }

        return star;
    }

    #region teams Dungeon chase
    /// <summary>
    /// Moves the player toward the next dungeon point. It does nothing when the zone has no points
    /// configured (needCheck false) or while the actor is already running, so a move in progress is
    /// not interrupted. When a point is found, it sends the move request, marks the path as found
    /// on the client and forces the move packet out. When no point qualifies, nothing is sent.
    /// </summary>
    public static void Dungeon_MoveNextPoint()
    {
        if (!needCheck)
            return;

        if (CurrentActor.State == CharacterState.RUN)
        {
            return;
        }

        curDungeonPoint = GetPathPoint();
        if (curDungeonPoint != null)
        {
            NET.GAME_REQ.Move(curDungeonPoint.point);
            IsFindPathInClient = true;
            NET.GAME_REQ.ForceSendMove = true;
        }

    }

    /// <summary>
    /// Reads the zone's "DungeonPos" string as "x,y" pairs joined by '_' and turns each pair into a
    /// ground point. The second number goes into z and y is 0. Example: "10,5_20,8" gives (10,0,5)
    /// and (20,0,8). An empty string turns auto-movement off through needCheck. The list is cleared
    /// first so points from a previous zone do not remain. Each point starts with isArrived false.
    /// </summary>
    public static void LoadDungeonPoints(int id)
    {
        pointList.Clear();

        Data d = DataListManager.inst.GetData("Zone", id);

        string str = d.GetString("DungeonPos");
        // Only an exactly empty string disables movement. A non-empty string is split and indexed
        // without further checks.
        if (str == string.Empty)
        {
            needCheck = false;
            return;
        }
        needCheck = true;

        string[] strArr = str.Split('_');
        foreach (string s in strArr)
        {
            string[] strPos = s.Split(',');

            float x = ZALVEROUtil.ToFloat(strPos[0]);
            float y = ZALVEROUtil.ToFloat(strPos[1]);

            DungeonPoint point = new DungeonPoint();
            point.point = new Vector3(x, 0, y);
            point.isArrived = false;
            pointList.Add(point);
        }
    }

    /// <summary>
    /// Sets the origin that GetPathPoint measures progress from. Only x and y of mBeginPos are
    /// written.
    /// </summary>
    public static void SetDungeonInitPos(float x, float y)
    {
        mBeginPos.x = x;
        mBeginPos.y = y;
    }

    /// <summary>
    /// Picks the first point, in list order, that lies farther from the start than the actor does
    /// and is at least fixLen (1 unit) away from the actor. This moves the actor forward along the
    /// route and skips a point it is already standing on. Example: start (0,0) and actor at (5,0)
    /// give curLen 5, and a point at (10,·,0) has len 10 and pointLen 5, so it is chosen. It
    /// returns null when no point qualifies.
    /// </summary>
    private static DungeonPoint GetPathPoint()
    {
        DungeonPoint dungeonPoint = null;

        // The actor position uses Pos.x and Pos.y, while the points below use x and z of their
        // Vector3.
        Vector2 actorPos = new Vector2(CurrentActor.Pos.x, CurrentActor.Pos.y);

        float curLen = Vector2.Distance(actorPos, mBeginPos);
        float fixLen = 1;


        foreach (var point in pointList)
        {
            Vector2 pointPos = new Vector2(point.point.x, point.point.z);

            float len = Vector2.Distance(pointPos, mBeginPos);
            float pointLen = Vector2.Distance(pointPos, actorPos);

            if (len > curLen && pointLen >= fixLen)
            {

                dungeonPoint = point;
                break;
            }
        }

        return dungeonPoint;
    }

    #endregion

    #region find
    /// <summary>
    /// Checks recursively whether needCount of itemTypeId can be covered from inventory or built
    /// through "CardCombin" recipes, and adds up the recipe prices in totalCost starting from
    /// costNumber. Stock already held is counted first, so an item held in full returns true at any
    /// depth. checkCount limits the recipe depth, and reaching 0 while still short returns false.
    /// On failure totalCost holds whatever the last child call left in it.
    /// </summary>
    public static bool CheckItemCombin(out int totalCost, int itemTypeId, int costNumber = 0, int needCount = 1, int checkCount = 4)
    {
        totalCost = costNumber;
        needCount = GetItemNeedCount(itemTypeId, needCount);

        // Covered by inventory: true with no price added.
        if (needCount <= 0)
            return true;

        Data tempData = DataListManager.inst.GetData("CardCombin", itemTypeId);
        if (null == tempData) return false;

        if (checkCount <= 0) return false; ;

        List<int[]> nextList = GetNeedItemList(tempData);
        if (nextList.Count <= 0) return false;

        // Children are passed one less depth than this call, so the recursion ends once the
        // budget runs out.
        int currentCheck = checkCount - 1;
        bool retCheck = false;

        foreach (var tempItem in nextList)
        {
            // Each ingredient is needed per crafted unit, so its count is multiplied by the
            // shortfall. Example: a shortfall of 2 with a recipe slot of 3 gives 6 of that
            // ingredient. The running totalCost is threaded through every child, and the first
            // missing ingredient ends the whole check.
            retCheck = PLAYER.CheckItemCombin(out totalCost, tempItem[0], totalCost, tempItem[1] * needCount, currentCheck);
            if (!retCheck) return retCheck;
        }

        // The recipe price is added once for this item, not multiplied by needCount. Example:
        // building 2 of an item whose row has price 50 adds 50.
        totalCost += tempData.GetInt("price");
        return true;
    }


    /// <summary>
    /// Reads up to three ingredient slots, "item1".."item3" with "count1".."count3", as {id, count}
    /// pairs. A slot is skipped when either value is -7, so the list can be empty, and
    /// CheckItemCombin treats an empty list as a failure.
    /// </summary>
    private static List<int[]> GetNeedItemList(Data tempItem)
    {
        // 获取配方列表
        List<int[]> retList = new List<int[]>();
        int needID = 0;
        int needCount = 0;
        string s_item = "item";
        string s_count = "count";


        for (int i = 1; i < 4; i++)
        {
            needID = tempItem.GetInt(s_item + i);
            needCount = tempItem.GetInt(s_count + i);
            if (needID != -7 && needCount != -7)
                retList.Add(new int[] { needID, needCount });
        }

        return retList;
    }

    /// <summary>
    /// Subtracts every inventory stack of itemTypeId from needCount and returns what is still
    /// missing, or 0 as soon as one stack covers the remainder. Example: needing 10 with stacks of
    /// 4 and 7 leaves 6 after the first stack, and the second covers it, so the result is 0. With
    /// no matching stack the input comes back unchanged.
    /// </summary>
    private static int GetItemNeedCount(int itemTypeId, int needCount)
    {
        foreach (CardInfo card in inven.Values)
        {
            if (card.type_id == itemTypeId)
            {
                if (card.pileNum >= needCount)
                    return 0;

                needCount = needCount - card.pileNum;
            }
        }

        return needCount;
    }
    #endregion

    #region Equipment
    public static bool CheckRefineUnlock()
    {
        return Verification.Verify(55, CurrentActor);
    }

    public static bool CheckRaiseStarUnlock()
    {
        return Verification.Verify(56, CurrentActor);
    }

    public static bool CheckInlayUnlock()
    {
        return Verification.Verify(57, CurrentActor);
    }

    public static bool CheckBaptizeUnlock()
    {
        return Verification.Verify(58, CurrentActor);
    }

    /// <summary>
    /// Walks equipment slots 0 to 8 and stops at the first equipped card that has any upgrade hint.
    /// Empty slots are skipped.
    /// </summary>
    public static bool CheckAllEquipEvent()
    {
        bool ret = false;

        for (int i = 0; i < 9; i++)
        {
            CardInfo tmpEquip = GetEquippedCard(i);

            if (tmpEquip != null)
            {
                ret = CheckEquipEvent(tmpEquip);
                if (ret)
                    break;
            }
        }

        return ret;
    }

    /// <summary>
    /// The unlock gates are cumulative. A locked refine feature skips every later check, a locked
    /// raise-star feature skips inlay and baptize, and so on. The result is true if any check
    /// reached so far is true.
    /// </summary>
    public static bool CheckEquipEvent(CardInfo equip)
    {
        bool ret = false;

        if (!CheckRefineUnlock())
            return ret;

        ret |= CheckEquipRefineEvent(equip);

        if (!CheckRaiseStarUnlock())
            return ret;

        ret |= CheckEquipRaiseEvent(equip);

        if (!CheckInlayUnlock())
            return ret;

        ret |= CheckEquipInlayEvent(equip);

        if (!CheckBaptizeUnlock())
            return ret;

        ret |= CheckEquipBaptizeEvent(equip);

        return ret;
    }

    public static bool CheckRefineEvent()
    {
        bool ret = false;

        return ret;
    }

    public static bool CheckRaiseStarEvent()
    {
        bool ret = false;

        return ret;
    }

    public static bool CheckInlayEvent()
    {
        bool ret = false;

        return ret;
    }

    public static bool CheckBaptizeEvent()
    {
        bool ret = false;

        return ret;
    }

    /// <summary>
    /// True when the player's gold covers the row's "Cost". The card argument plays no part.
    /// </summary>
    public static bool CheckEquipRefineGold(CardInfo card, Data refine)
    {
        Int32 ncost = refine.GetInt("Cost");

        if (CurrentActorInfo.currencies[CurrenciesType.GOLD] < ncost)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Both material slots ("ItemID1"/"Num1" and "ItemID2"/"Num2") must be met. Each slot compares
    /// the pileNum of the single card that GetCardByID returns, and false is returned if no card is
    /// found.
    /// </summary>
    public static bool CheckEquipRefineMat(Data refine)
    {
        int id = refine.GetInt("ItemID1");
        int num = refine.GetInt("Num1");

        CardInfo card = GetCardByID(id);

        if (card == null)
        {
            return false;
        }

        if (card.pileNum < num)
        {
            return false;
        }

        id = refine.GetInt("ItemID2");
        num = refine.GetInt("Num2");

        card = GetCardByID(id);

        if (card == null)
        {
            return false;
        }

        if (card.pileNum < num)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Refine hint for one card. It fails when the card is at MaxRefineLevel, when its refine level
    /// has reached the player's level, or when the next row's gold or two materials are not
    /// covered. The row is looked up by the current RefineLevel, so it describes the cost of the
    /// next step.
    /// </summary>
    public static bool CheckEquipRefineEvent(CardInfo card)
    {
        bool ret = false;

        Data refine = DataListManager.inst.GetData("EquipRefine", card.RefineLevel);
        if (card.RefineLevel >= card.MaxRefineLevel)
        {
            return ret;
        }

        if (card.RefineLevel >= CurrentActorInfo.level)
        {
            return ret;
        }

        Int32 ncost = refine.GetInt("Cost");

        if (CurrentActorInfo.currencies[CurrenciesType.GOLD] < ncost)
        {
            return ret;
        }

        int id = refine.GetInt("ItemID1");
        int num = refine.GetInt("Num1");

        CardInfo cur = GetCardByID(id);

        if (cur == null)
        {
            return ret;
        }

        if (cur.pileNum < num)
        {
            return ret;
        }

        id = refine.GetInt("ItemID2");
        num = refine.GetInt("Num2");

        cur = GetCardByID(id);

        if (cur == null)
        {
            return ret;
        }

        if (cur.pileNum < num)
        {
            return ret;
        }

        ret = true;

        return ret;
    }

    public static bool CheckEquipRaiseGold(CardInfo card, Data raiseStar)
    {
        Int32 ncost = raiseStar.GetInt("Cost");

        if (CurrentActorInfo.currencies[CurrenciesType.GOLD] < ncost)
        {
            return false;
        }

        return true;
    }

    public static bool CheckEquipRaiseMat(Data raiseStar)
    {
        int id = raiseStar.GetInt("ItemID");
        int num = raiseStar.GetInt("Num");

        CardInfo card = GetCardByID(id);

        if (card == null)
        {
            return false;
        }

        if (card.pileNum < num)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Raise-star hint. It uses the "EquipRaiseStarExt" sibling table "EquipRaiseStar" row for the
    /// card's current Star and fails when that row is missing, when the card is at
    /// MaxRaiseStarLevel, or when the gold or the single material requirement is not met.
    /// </summary>
    public static bool CheckEquipRaiseEvent(CardInfo card)
    {
        bool ret = false;

        Data raiseStar = DataListManager.inst.GetData("EquipRaiseStar", card.Star);

        if (raiseStar == null)
        {
            return ret;
        }

        if (card.Star >= card.MaxRaiseStarLevel)
        {
            return ret;
        }

        Int32 ncost = raiseStar.GetInt("Cost");

        if (CurrentActorInfo.currencies[CurrenciesType.GOLD] < ncost)
        {
            return ret;
        }

        int id = raiseStar.GetInt("ItemID");
        int num = raiseStar.GetInt("Num");

        CardInfo cur = GetCardByID(id);

        if (cur == null)
        {
            return ret;
        }

        if (cur.pileNum < num)
        {
            return ret;
        }

        cur = GetCardByID(id);

        if (cur == null)
        {
            return ret;
        }

        if (cur.pileNum < num)
        {
            return ret;
        }

        ret = true;

        return ret;
    }

    /// <summary>
    /// The inlay hint is simply the card's own CanEquipJewel flag.
    /// </summary>
    public static bool CheckEquipInlayEvent(CardInfo card)
    {
        return card.CanEquipJewel;
    }

    public static bool CheckEquipBaptizeEvent(CardInfo card)
    {
        bool ret = false;

        return ret;
    }

    /// <summary>
    /// Scans the "EquipRaiseStarExt" rows in table order and, for each row, counts equipment whose
    /// star is at least "StarLv". The count comes from the nine equipped slots, or from equipList
    /// when it is given. The outputs are overwritten on every row, and the loop stops at the first
    /// row whose count is below "EquipNum". So the outputs describe the first unmet row, or the
    /// last row if all are met. Example: counts 7/6 then 3/6 give above 3, aboveLimit 6 and cur set
    /// to the second row.
    /// </summary>
    public static void GetRasieStartExtBlock(out int above, out int aboveLimit, out Data cur, List<Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_SIMPLE_INFO> equipList = null)
    {
        above = 0;
        aboveLimit = 0;
        cur = null;

        DataList dl = DataListManager.inst.GetDataList("EquipRaiseStarExt");

        for (int i = 0; i < dl.Count; ++i)
        {
            Data data = dl.GetByIndex(i);

            Int32 level = data.GetInt("StarLv");
            Int32 num = data.GetInt("EquipNum");

            Int32 count = 0;

            if (equipList == null)
            {
                for (int j = 0; j < 9; j++)
                {
                    CardInfo equip = GetEquippedCard(j);
                    if (equip != null)
                    {
                        if (equip.Star >= level)
                        {
                            count += 1;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < equipList.Count; ++j)
                {
                    // Entries without strengthInfo are not counted.
                    if (equipList[j] != null)
                    {
                        if (equipList[j].strengthInfo != null)
                        {
                            if (equipList[j].strengthInfo.StarLevel >= level)
                            {
                                count += 1;
                            }
                        }
                    }
                }
            }

            above = count;
            aboveLimit = num;
            cur = data;
            if (count < num)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Gives both the highest tier reached so far and the tier after it. The first loop updates
    /// above, aboveLimit and cur only for rows whose count meets "EquipNum", and stops at the first
    /// unmet row. The second loop fills below, belowLimit and next from that row only. Example:
    /// rows with counts 9/6, 7/6, 2/6 give cur as the second row with 7/6, and next as the third
    /// with 2/6. When every row is met, next stays null and below stays 0.
    /// </summary>
    public static void GetRaiseStarExt(out int above, out int aboveLimit, out int below, out int belowLimit, out Data cur, out Data next, List<Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_SIMPLE_INFO> equipList = null)
    {
        DataList dl = DataListManager.inst.GetDataList("EquipRaiseStarExt");

        cur = null;
        next = null;
        above = 0;
        aboveLimit = 0;
        below = 0;
        belowLimit = 0;
        Int32 i = 0;

        i = 0;
        for (; i < dl.Count; ++i)
        {
            Data data = dl.GetByIndex(i);
            Int32 level = data.GetInt("StarLv");
            Int32 num = data.GetInt("EquipNum");

            Int32 count = 0;

            if (equipList == null)
            {
                for (int j = 0; j < 9; j++)
                {
                    CardInfo equip = GetEquippedCard(j);
                    if (equip != null)
                    {
                        // In this first pass a slot card also has to report IsEquipped to be
                        // counted.
                        if (equip.Star >= level && equip.IsEquipped)
                        {
                            count += 1;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < equipList.Count; ++j)
                {
                    if (equipList[j] != null)
                    {
                        if (equipList[j].strengthInfo != null)
                        {
                            if (equipList[j].strengthInfo.StarLevel >= level)
                            {
                                count += 1;
                            }
                        }
                    }
                }
            }

            if (count < num)
            {
                break;
            }


            above = count;
            aboveLimit = num;
            cur = data;
        }

        // When the first row is already unmet, cur stays null and the index moves to 1, so next is
        // read from the second row. With an empty table the second loop does not run.
        if (i == 0)
        {
            ++i;
        }

        for (; i < dl.Count; ++i)
        {
            Data data = dl.GetByIndex(i);

            if (data == null)
            {
                break;
            }

            Int32 level = data.GetInt("StarLv");
            Int32 num = data.GetInt("EquipNum");

            Int32 count = 0;

            if (equipList == null)
            {
                for (int j = 0; j < 9; j++)
                {
                    CardInfo equip = GetEquippedCard(j);
                    if (equip != null)
                    {
                        if (equip.Star >= level)
                        {
                            count += 1;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < equipList.Count; ++j)
                {
                    if (equipList[j] != null)
                    {
                        if (equipList[j].strengthInfo != null)
                        {
                            if (equipList[j].strengthInfo.StarLevel >= level)
                            {
                                count += 1;
                            }
                        }
                    }
                }
            }

            below = count;
            belowLimit = num;
            next = data;
            break;
        }
    }


    /// <summary>
    /// Same scan as GetRasieStartExtBlock over "EquipMosaicExt", but it counts inlaid jewels of at
    /// least "JewelLv" rather than equipment pieces. Equipped cards report their count through
    /// GetPassedJewelByLevel. For equipList both the normal and the VIP sockets are turned into
    /// cards and counted. The outputs end on the first row whose count is below "EquipNum", or on
    /// the last row.
    /// </summary>
    public static void GetInlayExtBlock(out int above, out int aboveLimit, out Data cur, List<Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_SIMPLE_INFO> equipList = null)
    {
        above = 0;
        aboveLimit = 0;
        cur = null;

        DataList dl = DataListManager.inst.GetDataList("EquipMosaicExt");

        for (int i = 0; i < dl.Count; ++i)
        {
            Data data = dl.GetByIndex(i);

            Int32 level = data.GetInt("JewelLv");
            Int32 num = data.GetInt("EquipNum");

            Int32 count = 0;

            if (equipList == null)
            {
                for (int j = 0; j < 9; j++)
                {
                    CardInfo equip = GetEquippedCard(j);
                    if (equip != null)
                    {
                        count += equip.GetPassedJewelByLevel(level);
                    }
                }
            }
            else
            {
                for (int j = 0; j < equipList.Count; ++j)
                {
                    if (equipList[j] != null)
                    {
                        if (equipList[j].strengthInfo != null)
                        {
                            List<CardInfo> mosaics = GetJewelList(equipList[j].strengthInfo.Mosaics);
                            List<CardInfo> vipmosaics = GetJewelList(equipList[j].strengthInfo.VipMosaics);

                            foreach (CardInfo card in mosaics)
                            {
                                if (card != null)
                                {
                                    if (card.JewelLevel >= level)
                                    {
                                        count += 1;
                                    }
                                }
                            }

                            foreach (CardInfo card in vipmosaics)
                            {
                                if (card != null)
                                {
                                    if (card.JewelLevel >= level)
                                    {
                                        count += 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            above = count;
            aboveLimit = num;
            cur = data;
            if (count < num)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Jewel counterpart of GetRaiseStarExt. cur holds the last consecutive row met from the start,
    /// and next holds the first unmet row, or the second row when the first is unmet. Counts are
    /// jewels at or above "JewelLv" across all equipment, including VIP sockets when equipList is
    /// given.
    /// </summary>
    public static void GetInlayExt(out int above, out int aboveLimit, out int below, out int belowLimit, out Data cur, out Data next, List<Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_SIMPLE_INFO> equipList = null)
    {
        DataList dl = DataListManager.inst.GetDataList("EquipMosaicExt");

        cur = null;
        next = null;
        above = 0;
        aboveLimit = 0;
        below = 0;
        belowLimit = 0;
        Int32 i = 0;

        for (; i < dl.Count; ++i)
        {
            Data data = dl.GetByIndex(i);
            Int32 level = data.GetInt("JewelLv");
            Int32 num = data.GetInt("EquipNum");

            Int32 count = 0;

            if (equipList == null)
            {
                for (int j = 0; j < 9; j++)
                {
                    CardInfo equip = GetEquippedCard(j);
                    if (equip != null)
                    {
                        count += equip.GetPassedJewelByLevel(level);
                    }
                }
            }
            else
            {
                for (int j = 0; j < equipList.Count; ++j)
                {
                    if (equipList[j] != null)
                    {
                        if (equipList[j].strengthInfo != null)
                        {
                            List<CardInfo> mosaics = GetJewelList(equipList[j].strengthInfo.Mosaics);
                            List<CardInfo> vipmosaics = GetJewelList(equipList[j].strengthInfo.VipMosaics);

                            foreach (CardInfo card in mosaics)
                            {
                                if (card != null)
                                {
                                    if (card.JewelLevel >= level)
                                    {
                                        count += 1;
                                    }
                                }
                            }

                            foreach (CardInfo card in vipmosaics)
                            {
                                if (card != null)
                                {
                                    if (card.JewelLevel >= level)
                                    {
                                        count += 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (count < num)
            {
                break;
            }


            above = count;
            aboveLimit = num;
            cur = data;
        }

        // Same index step as GetRaiseStarExt: an unmet first row moves next to index 1.
        if (i == 0)
        {
            ++i;
        }

        for (; i < dl.Count; ++i)
        {
            Data data = dl.GetByIndex(i);

            if (data == null)
            {
                break;
            }

            Int32 level = data.GetInt("JewelLv");
            Int32 num = data.GetInt("EquipNum");

            Int32 count = 0;

            if (equipList == null)
            {
                for (int j = 0; j < 9; j++)
                {
                    CardInfo equip = GetEquippedCard(j);
                    if (equip != null)
                    {
                        count += equip.GetPassedJewelByLevel(level);
                    }
                }
            }
            else
            {
                for (int j = 0; j < equipList.Count; ++j)
                {
                    if (equipList[j] != null)
                    {
                        if (equipList[j].strengthInfo != null)
                        {
                            List<CardInfo> mosaics = GetJewelList(equipList[j].strengthInfo.Mosaics);
                            List<CardInfo> vipmosaics = GetJewelList(equipList[j].strengthInfo.VipMosaics);

                            foreach (CardInfo card in mosaics)
                            {
                                if (card != null)
                                {
                                    if (card.JewelLevel >= level)
                                    {
                                        count += 1;
                                    }
                                }
                            }

                            foreach (CardInfo card in vipmosaics)
                            {
                                if (card != null)
                                {
                                    if (card.JewelLevel >= level)
                                    {
                                        count += 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            below = count;
            belowLimit = num;
            next = data;
            break;
        }
    }

    /// <summary>
    /// Turns socket ids into cards built from the "Card" table. Ids of 0 or below add null, so the
    /// list keeps one entry per socket in order, and callers skip the nulls.
    /// </summary>
    private static List<CardInfo> GetJewelList(List<int> mosaics)
    {
        List<CardInfo> list = new List<CardInfo>();

        foreach (int jewel in mosaics)
        {
            CardInfo card = null;

            if (jewel > 0)
            {
                card = new CardInfo(DataListManager.inst.GetData("Card", jewel));
            }
            list.Add(card);
        }

        return list;
    }

    /// <summary>
    /// 根据星级取得
    /// </summary>
    /// <param name="starLevel">Star level.</param>
    public static string GetStarName(int starLevel)
    {
        // Eight stars make one colour tier: level picks the colour and star the count within it.
        // An exact multiple of 8 folds back to star 8 of the lower tier. Examples: 8 gives white
        // 8, 9 gives green 1, 64 gives red 8, and 0 gives white 0. From 65 up the level is past 7,
        // so the method returns an empty string.
        int level = starLevel / 8;
        int star = starLevel % 8;

        string str = string.Empty;

        if (star == 0 && level > 0)
        {
            level--;
            star = 8;
        }

        switch (level)
        {
            case 0:
                str = string.Format(TEXT.LABEL("RaiseStarWhite"), star);
                break;
            case 1:
                str = string.Format(TEXT.LABEL("RaiseStarGreen"), star);
                break;
            case 2:
                str = string.Format(TEXT.LABEL("RaiseStarBlue"), star);
                break;
            case 3:
                str = string.Format(TEXT.LABEL("RaiseStarPurple"), star);
                break;
            case 4:
                str = string.Format(TEXT.LABEL("RaiseStarOrange"), star);
                break;
            case 5:
                str = string.Format(TEXT.LABEL("RaiseStarGold"), star);
                break;
            case 6:
                str = string.Format(TEXT.LABEL("RaiseStarPink"), star);
                break;
            case 7:
                str = string.Format(TEXT.LABEL("RaiseStarRed"), star);
                break;
        }

        return str;
    }

    /// <summary>
    /// Sets the frame sprite by quality 1 to 8. Any other quality leaves the sprite's current name
    /// unchanged.
    /// </summary>
    public static void UpdateItemEdge(UISprite sprite, CardInfo info)
    {
        switch (info.Quality)
        {
            case 1:
                sprite.spriteName = "white";
                break;
            case 2:
                sprite.spriteName = "green";
                break;
            case 3:
                sprite.spriteName = "blue";
                break;
            case 4:
                sprite.spriteName = "Purple";
                break;
            case 5:
                sprite.spriteName = "orange";
                break;
            case 6:
                sprite.spriteName = "yellow";
                break;
            case 7:
                sprite.spriteName = "pink";
                break;
            case 8:
                sprite.spriteName = "red_blank";
                break;
        }
    }

    /// <summary>
    /// Picks from one of three frame sets. Pieces use the "_edge" frames, with qualities 1 to 4
    /// sharing the purple frame and 7 and 8 sharing pink. Mounts (RIDE) use the same names as
    /// cards. Other pets use the "_pet" frames, with 1 and 2 both green. Qualities outside 1 to 8
    /// leave the sprite unchanged.
    /// </summary>
    public static void UpdateItemEdge(UISprite sprite, PetInfo info)
    {
        if (info.isPiece)
        {
            switch (info.Quality)
            {
                case 1:
                    sprite.spriteName = "Purple_edge";
                    break;
                case 2:
                    sprite.spriteName = "Purple_edge";
                    break;
                case 3:
                    sprite.spriteName = "Purple_edge";
                    break;
                case 4:
                    sprite.spriteName = "Purple_edge";
                    break;
                case 5:
                    sprite.spriteName = "orange_edge";
                    break;
                case 6:
                    sprite.spriteName = "yellow_edge";
                    break;
                case 7:
                    sprite.spriteName = "pink_edge";
                    break;
                case 8:
                    sprite.spriteName = "pink_edge";
                    break;
            }
        }
        else if (info.SubType == (int)PetInfo.TYPE.RIDE)
        {
            switch (info.Quality)
            {
                case 1:
                    sprite.spriteName = "white";
                    break;
                case 2:
                    sprite.spriteName = "green";
                    break;
                case 3:
                    sprite.spriteName = "blue";
                    break;
                case 4:
                    sprite.spriteName = "Purple";
                    break;
                case 5:
                    sprite.spriteName = "orange";
                    break;
                case 6:
                    sprite.spriteName = "yellow";
                    break;
                case 7:
                    sprite.spriteName = "pink";
                    break;
                case 8:
                    sprite.spriteName = "red_blank";
                    break;
            }
        }
        else
        {
            switch (info.Quality)
            {
                case 1:
                    sprite.spriteName = "green_pet";
                    break;
                case 2:
                    sprite.spriteName = "green_pet";
                    break;
                case 3:
                    sprite.spriteName = "blue_pet";
                    break;
                case 4:
                    sprite.spriteName = "Purple_pet";
                    break;
                case 5:
                    sprite.spriteName = "orange_pet";
                    break;
                case 6:
                    sprite.spriteName = "yellow_pet";
                    break;
                case 7:
                    sprite.spriteName = "pink_pet";
                    break;
                case 8:
                    sprite.spriteName = "red_blank_red";
                    break;
            }
        }
    }

    /// <summary>
    /// Same mapping as the sprite overload for cards, but it returns the name. It returns an empty
    /// string for qualities outside 1 to 8.
    /// </summary>
    public static string UpdateItemEdge(CardInfo info)
    {
        string returnStr = string.Empty;

        switch (info.Quality)
        {
            case 1:
                returnStr = "white";
                break;
            case 2:
                returnStr = "green";
                break;
            case 3:
                returnStr = "blue";
                break;
            case 4:
                returnStr = "Purple";
                break;
            case 5:
                returnStr = "orange";
                break;
            case 6:
                returnStr = "yellow";
                break;
            case 7:
                returnStr = "pink";
                break;
            case 8:
                returnStr = "red_blank";
                break;
        }

        return returnStr;
    }
    #endregion
}
