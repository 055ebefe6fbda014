/*
 * Keeps a singleton that decides which red notification dots the game UI shows and pushes them to
 * panels from a polling coroutine. Callers raise a change flag for an EventType in EventDic. Every
 * half second Run calls the Check methods tied to each raised flag; these recompute the boolean
 * inputs of named UIRedInfo records in UIRed and mark those records not done. Run then calls every
 * Process method, and each writes a record to its panel only when that panel is visible, then
 * marks it done, so an update waits until its panel appears. Last, Run clears all raised flags and
 * raises the Time flag on a 3-second timer.
 */
using System;
using UnityEngine;
using System.Collections;
using Share;
using System.Collections.Generic;



/// <summary>
/// State lives in two dictionaries. EventDic holds one change flag per EventType, and UIRed holds
/// one dot record per UI element name. Every string key used below must match a name registered in
/// Init, or reading it through the indexer throws KeyNotFoundException, which Run's catch logs.
/// </summary>
public class RedEventManager : Singleton<RedEventManager>
{
    /// <summary>
    /// Dot record for one UI element. Condition holds its named boolean inputs. Done is the dirty
    /// flag: a Check method sets it false after changing inputs, and the matching Process method
    /// sets it true once it has pushed the state to a visible panel.
    /// </summary>
    public class UIRedInfo
    {
        /// <summary>
        /// Same string as the record's key in UIRed; every Add method uses it as that key.
        /// </summary>
        public string Name;
        public bool Changed = false;
        public bool Done = false;
        /// <summary>
        /// The keys are fixed by the Add method that builds the record. Reading a missing key
        /// throws, while assigning a missing key through the indexer adds it, which some Check
        /// methods rely on.
        /// </summary>
        public Dictionary<string, bool> Condition = new Dictionary<string, bool>();
    }

    /// <summary>
    /// Change flag for one EventType. Run reads Changed to choose which Check methods to call and
    /// resets it to false at the end of a pass that completes without an exception.
    /// </summary>
    public class RedEventInfo
    {
        /// <summary>
        /// Within this class only the Time entry is ever set to true, by CheckTimerUpdate; every
        /// other entry has to be raised through the public EventDic.
        /// </summary>
        public bool Changed = false;
        public EventType Type = EventType.Card;
        public int Param = 0;

        public RedEventInfo(EventType type)
        {
            this.Type = type;
            Param = 0;
            Changed = false;
        }
    }

    /// <summary>
    /// Values serve as EventDic keys. Init registers one RedEventInfo for each of the 42 values, so
    /// a lookup of any declared value succeeds once Init has run.
    /// </summary>
    public enum EventType
    {
        Gold = 0,       
        Card = 1,        
        Level = 2,              
        SkillLevel = 3,   
        Time = 4,
        PetUpdate = 5,
        DungeonUpdate = 6,
        Email = 7,
        Mission = 8,
        Benefit = 9,
        Charge = 10,
        ActivityBox = 11,
        CampDaily = 12,
        Welfare7Day = 13,
        WelfareSign = 14,
        WelfareLevel = 15,
        WelfareOnLine = 16,
        Christmas7Day = 17,
        ChristmasExchange = 18,
        ChristmasMount = 19,
        Friend = 20,
        Apply = 21,
        VIPChanage = 22,
        Gift1 = 23,
        Gift2 = 24,
        Gift3 = 25,
        Gift4 = 26,
        Gift5 = 27,
        Gift6 = 28,
        Gift7 = 29,
        Gift8 = 30,
        Gift9 = 31,
        Gift10 = 32,
        Gift11 = 33,
        Stronger = 34,
        Recharge = 35,
        Shop = 36,
        Diamond = 37,
        Mount = 38,
        FamilyDungeonRefresh = 39,
        FaceBookShare = 40,
        HolidayLimitTimePet = 41,
    }

    /// <summary>
    /// Holiday mount found by CheckChristmasEvent. It is overwritten only when a matching pet is
    /// found, so an earlier match stays in place when a later scan finds none.
    /// </summary>
    private IPetInfo petInfo;
    /// <summary>
    /// Read from the HolidayPet column of WelfareConfig row 1 in AddChristmas.
    /// </summary>
    private int limitTimePetID;
    /// <summary>
    /// Read from the HolidayPetPiece column of the same row; AddChristmas uses it as the Pet table
    /// key that builds petPieceInfoNew.
    /// </summary>
    private int limitTimePetPieceID;
    /// <summary>
    /// Built once in AddChristmas. CheckChristmasEvent compares the player's count for it with its
    /// PieceCntMax.
    /// </summary>
    private PetInfoNew petPieceInfoNew;
    /// <summary>
    /// Filled by Init with one entry per EventType.
    /// </summary>
    public Dictionary<EventType, RedEventInfo> EventDic = new Dictionary<EventType, RedEventInfo>();
    /// <summary>
    /// Dot records keyed by UI element name. Init registers every name the Check and Process
    /// methods read.
    /// </summary>
    public Dictionary<string, UIRedInfo> UIRed = new Dictionary<string, UIRedInfo>();
    /// <summary>
    /// Loop guard for Run. Init resets it to false, and SetQuit sets it.
    /// </summary>
    private bool mQuit;
    /// <summary>
    /// Starts as DateTime.MinValue, so the first CheckTimerUpdate call always raises the Time flag.
    /// </summary>
    private DateTime mLastTimerUpdate;
    /// <summary>
    /// Seconds Run waits before each pass.
    /// </summary>
    private float mDelta = 0.5f;
    /// <summary>
    /// Minimum seconds between two raises of the Time flag. With passes every 0.5 seconds, the flag
    /// comes up about every sixth or seventh pass.
    /// </summary>
    private float mTimerUpdatDelta = 3f;

    #region Activity
    /// <summary>
    /// Menu-button record for the activity box. CheckActivityBoxEvent sets its single Box input.
    /// </summary>
    public void AddActivity(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Box", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Same Box input as the Activity record. The separate record gives the activity panel its own
    /// Done flag.
    /// </summary>
    public void AddActivityPanel(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Box", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Runs when ActivityBox is raised. Both records get the same Box value: true only when a
    /// current box exists and its state is Active. A null CurBox counts as false. Both records are
    /// then marked not done.
    /// </summary>
    public void CheckActivityBoxEvent()
    {
        if (ActivityManager.CurBox != null)
        {
            if (ActivityManager.CurBox.MyState == ActivityBoxState.Active)
            {
                UIRed["ActivityPanel"].Condition["Box"] = true;
                UIRed["Activity"].Condition["Box"] = true;
            }
            else
            {
                UIRed["ActivityPanel"].Condition["Box"] = false;
                UIRed["Activity"].Condition["Box"] = false;
            }

        }
        else
        {
            UIRed["ActivityPanel"].Condition["Box"] = false;
            UIRed["Activity"].Condition["Box"] = false;
        }
        UIRed["ActivityPanel"].Done = false;
        UIRed["Activity"].Done = false;
    }

    /// <summary>
    /// Pushes the Activity Box input to the Sprite_Journal item only while the player info panel
    /// and its function menu are both visible; otherwise Done stays false and the push is retried
    /// next pass. The Panel_Activity branch only marks its record done and changes no widget.
    /// </summary>
    void ProcessActivityBox()
    {
        if (UI.IsPanelVisible<Panel_PlayerInfoSimple>())
        {
            if (!UIRed["Activity"].Done)
            {
                var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
                if (panel.function.IsMenuVisible())
                {
                    if (UIRed["Activity"].Condition["Box"])
                    {
                        panel.function.SetItemRed("Sprite_Journal", true);
                    }
                    else
                    {
                        panel.function.SetItemRed("Sprite_Journal", false);
                    }
                    UIRed["Activity"].Done = true;
                }
            }
        }
        if (UI.IsPanelVisible<Panel_Activity>())
        {
            if (!UIRed["ActivityPanel"].Done)
            {
                UIRed["ActivityPanel"].Done = true;
            }
        }
    }
    #endregion

    #region CampCharge
    /// <summary>
    /// The Social record has one Camp input. CheckChargeEvent sets it when any totem is chargeable
    /// and copies it into the PlayerHud Social input.
    /// </summary>
    public void AddSocial(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Camp", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Charge1 to Charge4 are per-totem inputs, numbered from 1 in totem list order.
    /// ProcessCampCharge loops to Condition.Count and rebuilds these keys, so they must stay
    /// numbered 1..n without gaps.
    /// </summary>
    public void AddCamp(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Charge1", false);
        info.Condition.Add("Charge2", false);
        info.Condition.Add("Charge3", false);
        info.Condition.Add("Charge4", false);
        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Counterpart of the Camp record for the energy panel, with the same Charge1 to Charge4 keys.
    /// </summary>
    public void AddCampEnergy(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Charge1", false);
        info.Condition.Add("Charge2", false);
        info.Condition.Add("Charge3", false);
        info.Condition.Add("Charge4", false);
        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Part of the Card pass. For each totem of the current camp it stores the result of
    /// CheckNeedMaterial in MatPass. Nothing changes until the player has joined.
    /// </summary>
    public void CheckChargeCardCondition()
    {
        if (PLAYER.IsAlreadyJoin)
        {
            for (int i = 0; i < CampManager.CurCamp.totemList.Count; i++)
            {
                var totem = CampManager.CurCamp.totemList[i];
                if (totem.CheckNeedMaterial())
                {
                    totem.MatPass = true;
                }
                else
                {
                    totem.MatPass = false;
                }
            }
        }
    }

    /// <summary>
    /// Runs on Charge raises. LevelMaxPass is the inverse of EnergyOver, so a totem whose energy is
    /// over counts as not chargeable.
    /// </summary>
    public void CheckChargeMaxCondition()
    {
        if (PLAYER.IsAlreadyJoin)
        {
            for (int i = 0; i < CampManager.CurCamp.totemList.Count; i++)
            {
                var totem = CampManager.CurCamp.totemList[i];
                if (totem.EnergyOver)
                {
                    totem.LevelMaxPass = false;
                }
                else
                {
                    totem.LevelMaxPass = true;
                }
            }
        }
    }

    /// <summary>
    /// Combines the two totem flags written above: a totem is chargeable only when both
    /// LevelMaxPass and MatPass are true. Run calls this after those methods in the same pass, so
    /// the flags are current.
    /// </summary>
    public void CheckChargeEvent()
    {
        // Reset first, so Social Camp ends true only if some totem sets it during this call.
        UIRed["Social"].Condition["Camp"] = false;

        if (PLAYER.IsAlreadyJoin)
        {
            for (int i = 0; i < CampManager.CurCamp.totemList.Count; i++)
            {
                var totem = CampManager.CurCamp.totemList[i];
                // The totem at list position 0 maps to key Charge1. Example: with three totems
                // where only the second passes, Charge2 becomes true, Charge1 and Charge3 false,
                // and Charge4 keeps its previous value. A fifth totem would add a Charge5 key
                // through the indexer.
                int index = i+1;
                if (totem.LevelMaxPass && totem.MatPass)
                {
                    UIRed["Camp"].Condition["Charge" + index] = true;
                    UIRed["CampEnergy"].Condition["Charge" + index] = true;
                    UIRed["Social"].Condition["Camp"] = true;
                }
                else
                {
                    UIRed["Camp"].Condition["Charge" + index] = false;
                    UIRed["CampEnergy"].Condition["Charge" + index] = false;
                }
            }
        }

        // The Social result is copied to the PlayerHud Social input, which CheckPlayerHud ORs with
        // the other hud inputs.
        if (UIRed["Social"].Condition["Camp"])
        {
            UIRed["PlayerHud"].Condition["Social"] = true;
        }
        else
        {
            UIRed["PlayerHud"].Condition["Social"] = false;
        }

        // All four records are marked not done, so each of them is pushed again once its panel is
        // visible.
        UIRed["Camp"].Done = false;
        UIRed["CampEnergy"].Done = false;
        UIRed["Social"].Done = false;
        UIRed["PlayerHud"].Done = false;
    }

    /// <summary>
    /// Pushes camp state to up to three widgets. ProcessFamily and ProcessFamilyDungeon also write
    /// the Sprite_Guild top item later in the same pass, each under its own Done flag. Whichever of
    /// the three runs last with a pending update decides what the icon shows.
    /// </summary>
    void ProcessCampCharge()
    {
        // The action bar top items are written only while Widget_Action_new.showItem is true;
        // otherwise Done stays false.
        if (Widget_Action_new.showItem)
        {
            if (!UIRed["Social"].Done)
            {
                if (UIRed["Social"].Condition["Camp"])
                {
                    UI.GetPanel<Panel_PlayerInfoSimple>().action.SetTopItemEnable("Sprite_Guild", true);
                }
                else
                {
                    UI.GetPanel<Panel_PlayerInfoSimple>().action.SetTopItemEnable("Sprite_Guild", false);
                }

                UIRed["Social"].Done = true;
            }
        }

        // The Panel_Camp tab dot follows the Social Camp input. The charge dots here get
        // zero-based positions, while Panel_CampEnergy.SetRed below gets the one-based index.
        if (UI.IsPanelVisible<Panel_Camp>())
        {
            if (!UIRed["Camp"].Done)
            {
                Panel_Camp panelCamp = UI.GetPanel<Panel_Camp>();
                if (UIRed["Social"].Condition["Camp"])
                {
                    panelCamp.UpdateTabRed("Camp", true);
                }
                else
                {
                    panelCamp.UpdateTabRed("Camp", false);
                }
                // Loops to Condition.Count and rebuilds keys Charge1..ChargeN, which depends on
                // the gap-free numbering described at AddCamp.
                for (int i = 0; i < UIRed["Camp"].Condition.Count; i++)
                {
                    int index = i + 1;
                    if (UIRed["Camp"].Condition["Charge" + index])
                    {
                        panelCamp.UpdateChargeRed(i, true);
                    }
                    else
                    {
                        panelCamp.UpdateChargeRed(i, false);
                    }
                }
                UIRed["Camp"].Done = true;
            }
        }

        if (UI.IsPanelVisible<Panel_CampEnergy>())
        {
            if (!UIRed["CampEnergy"].Done)
            {
                Panel_CampEnergy panelCampEnergy = UI.GetPanel<Panel_CampEnergy>();
                for (int i = 0; i < UIRed["CampEnergy"].Condition.Count; i++)
                {
                    int index = i + 1;
                    if (UIRed["CampEnergy"].Condition["Charge" + index])
                    {
                        panelCampEnergy.SetRed(index, true);
                    }
                    else
                    {
                        panelCampEnergy.SetRed(index, false);
                    }
                }
                UIRed["CampEnergy"].Done = true;
            }
        }
    }
    #endregion

    #region Quest
    /// <summary>
    /// Quest and QuestPanel each hold a Finish input, and CheckQuestEvent sets both from
    /// QuestManager.RedDot.
    /// </summary>
    public void AddQuest(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Finish", false);

        UIRed.Add(info.Name, info);
    }

    public void AddQuestPanel(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Finish", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Runs when CampDaily is raised. Copies QuestManager.RedDot into both records and marks them
    /// not done.
    /// </summary>
    public void CheckQuestEvent()
    {
        if (QuestManager.RedDot)
        {
            UIRed["Quest"].Condition["Finish"] = true;
            UIRed["QuestPanel"].Condition["Finish"] = true;
        }
        else
        {
            UIRed["Quest"].Condition["Finish"] = false;
            UIRed["QuestPanel"].Condition["Finish"] = false;
        }

        UIRed["Quest"].Done = false;
        UIRed["QuestPanel"].Done = false;
    }

    /// <summary>
    /// QuestPanel drives tab 2 of Panel_QuestDetail, and Quest drives the player info panel's quest
    /// dot. Each is pushed only while its own panel is visible.
    /// </summary>
    void ProcessQuest()
    {
        if (UI.IsPanelVisible<Panel_QuestDetail>())
        {
            if (!UIRed["QuestPanel"].Done)
            {
                Panel_QuestDetail panelQuestDetail = UI.GetPanel<Panel_QuestDetail>();
                if (UIRed["QuestPanel"].Condition["Finish"])
                {
                    panelQuestDetail.SetTabEvent(2, true);
                }
                else
                {
                    panelQuestDetail.SetTabEvent(2, false);
                }

                UIRed["QuestPanel"].Done = true;
            }
        }

        if (UI.IsPanelVisible<Panel_PlayerInfoSimple>())
        {
            if (!UIRed["Quest"].Done)
            {
                if (UIRed["Quest"].Condition["Finish"])
                {
                    UI.GetPanel<Panel_PlayerInfoSimple>().SetQuestRed(true);
                }
                else
                {
                    UI.GetPanel<Panel_PlayerInfoSimple>().SetQuestRed(false);
                }

                UIRed["Quest"].Done = true;
            }
        }
    }
    #endregion

    #region Christmas
    /// <summary>
    /// Besides registering the record, reads row 1 of WelfareConfig for the holiday pet IDs and
    /// builds petPieceInfoNew from the Pet table row keyed by the piece ID. Init calls this before
    /// it starts Run, so petPieceInfoNew is set before CheckChristmasEvent uses it.
    /// </summary>
    public void AddChristmas(string name)
    {
        var info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Event", false);

        UIRed.Add(info.Name, info);
        var csv = DataProperty.DataListManager.inst.GetData("WelfareConfig", 1);
        limitTimePetID = csv.GetInt("HolidayPet");
        limitTimePetPieceID = csv.GetInt("HolidayPetPiece");
        var petPieceCsv = DataProperty.DataListManager.inst.GetData("Pet", limitTimePetPieceID.ToString());
        petPieceInfoNew = new PetInfoNew(petPieceCsv, 1, 1);
    }

    /// <summary>
    /// Four inputs, one per tab of Panel_ChristmasActivity. ProcessChristmas maps them to tabs 1,
    /// 2, 3 and 6 in this order.
    /// </summary>
    public void AddChristmasPanel(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Christmas7Day", false);
        info.Condition.Add("ChristmasExchange", false);
        info.Condition.Add("ChristmasMount", false);
        info.Condition.Add("ChristmasPet", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Run calls this when any of the four holiday flags is raised. Each section tests its own
    /// flag, so inputs of sections whose flag is down keep their previous values. The aggregate
    /// Christmas Event input is recomputed from all four panel inputs on every call.
    /// </summary>
    public void CheckChristmasEvent()
    {
        if (EventDic[EventType.Christmas7Day].Changed)
        {
            bool enable = false;

            // Christmas7Day is lit when any entry in rewardChristmasList has State 1; the scan
            // stops at the first such entry.
            foreach (var info in PLAYER.rewardChristmasList)
            {
                if (info.State == 1)
                {
                    enable = true;
                    break;
                }
            }

            if (enable)
            {
                UIRed["ChristmasPanel"].Condition["Christmas7Day"] = true;
            }
            else
            {
                UIRed["ChristmasPanel"].Condition["Christmas7Day"] = false;
            }
        }

        if (EventDic[EventType.ChristmasExchange].Changed)
        {
            bool enable = false;         
            // mcl holds the material counts returned by GetCombineMaterialCnts, and cfci holds the
            // card lists returned by GetCardsFromChristmasGifts, keyed by int.
            List<int> mcl = PLAYER.GetCombineMaterialCnts();
            Dictionary<int, List<CardInfo>> cfci = PLAYER.GetCardsFromChristmasGifts();                   

            // Keys of cfci are read as 0..Count-1. For each entry, card 1's need is compared with
            // material 0, card 2's with material 1 and card 3's with material 2. The first entry
            // whose three needs are all covered lights the tab. Example: needs 2, 1, 4 against
            // counts 3, 1, 4 pass, since 2≤3, 1≤1 and 4≤4.
            for (int i = 0; i < cfci.Values.Count; i++)
            {
                if (cfci[i][1].giftCombineNeedCnt <= mcl[0] && cfci[i][2].giftCombineNeedCnt <= mcl[1] && cfci[i][3].giftCombineNeedCnt <= mcl[2])
                {
                    enable = true;
                    break;
                }
            }

            if (enable)
            {              
                UIRed["ChristmasPanel"].Condition["ChristmasExchange"] = true;
            }
            else
            {
                UIRed["ChristmasPanel"].Condition["ChristmasExchange"] = false;
            }
        }

        if (EventDic[EventType.ChristmasMount].Changed)
        {
            bool enable = false;

            // Looks for the pet whose ActivateType equals HolidayMount from WelfareConfig row 1.
            // The config row is fetched again on every iteration.
            foreach (var pet in PetTree.Pets.Values)
            {
                if (pet.PetData.GetInt("ActivateType") == DataProperty.DataListManager.inst.GetData("WelfareConfig", 1).GetInt("HolidayMount"))
                {
                    petInfo = pet;
                    break;
                }
            }

            // The mount tab lights when the cached pet has OtherCondition and IsHave is false. If
            // no pet has ever matched, petInfo is null and the tab stays off.
            if (petInfo != null)
            {
                if (petInfo.OtherCondition && !petInfo.IsHave)
                {
                    enable = true;                                        
                }
            }

            if (enable)
            {
                UIRed["ChristmasPanel"].Condition["ChristmasMount"] = true;
            }
            else
            {
                UIRed["ChristmasPanel"].Condition["ChristmasMount"] = false;
            }
        }

        if (EventDic[EventType.HolidayLimitTimePet].Changed)
        {
            bool enable = false;
            // Lit when the count returned by GetHavePetNum for petPieceInfoNew reaches
            // PieceCntMax. Example: 30 with a maximum of 30 lights it; 29 does not.
            if (PLAYER.GetHavePetNum(this.petPieceInfoNew, true) >= petPieceInfoNew.PieceCntMax)
            {
                enable = true;
            }
            UIRed["ChristmasPanel"].Condition["ChristmasPet"] = enable;
        }

        // The menu-level Event input is the OR of all four panel inputs, including those not
        // rechecked in this call.
        bool haveRedEvent = false;
        foreach (var ee in UIRed["ChristmasPanel"].Condition.Values)
        {
            if (ee)
            {
                haveRedEvent = true;
                break;
            }
        }

        if (haveRedEvent)
        {
            UIRed["Christmas"].Condition["Event"] = true;
        }
        else
        {
            UIRed["Christmas"].Condition["Event"] = false;
        }

        UIRed["ChristmasPanel"].Done = false;
        UIRed["Christmas"].Done = false;
    }

    /// <summary>
    /// The menu sprite needs the player info panel and its function menu visible, and the four tab
    /// dots need Panel_ChristmasActivity visible. Until then the Done flags stay false and the push
    /// is retried each pass.
    /// </summary>
    void ProcessChristmas()
    {
        if (UI.IsPanelVisible<Panel_PlayerInfoSimple>())
        {
            if (!UIRed["Christmas"].Done)
            {
                var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
                if (panel.function.IsMenuVisible())
                {
                    if (UIRed["Christmas"].Condition["Event"])
                    {
                        panel.function.SetItemRed("grid1/Sprite_ChristmasActivity", true);
                    }
                    else
                    {
                        panel.function.SetItemRed("grid1/Sprite_ChristmasActivity", false);
                    }
                    UIRed["Christmas"].Done = true;
                }               
            }
        }

        if (UI.IsPanelVisible<Panel_ChristmasActivity>())
        {
            if (!UIRed["ChristmasPanel"].Done)
            {
                Panel_ChristmasActivity panel = UI.GetPanel<Panel_ChristmasActivity>();
                if (UIRed["ChristmasPanel"].Condition["Christmas7Day"])
                {
                    panel.SetTabEvent(1, true);
                }
                else
                {
                    panel.SetTabEvent(1, false);
                }

                if (UIRed["ChristmasPanel"].Condition["ChristmasExchange"])
                {
                    panel.SetTabEvent(2, true);
                }
                else
                {
                    panel.SetTabEvent(2, false);
                }

                if (UIRed["ChristmasPanel"].Condition["ChristmasMount"])
                {
                    panel.SetTabEvent(3, true);
                }
                else
                {
                    panel.SetTabEvent(3, false);
                }

                if (UIRed["ChristmasPanel"].Condition["ChristmasPet"])
                {
                    panel.SetTabEvent(6, true);
                }
                else
                {
                    panel.SetTabEvent(6, false);
                }
                UIRed["ChristmasPanel"].Done = true;
            }
        }
    }
    #endregion

    #region DungeonBox
    /// <summary>
    /// Single Box input, set from PLAYER.SingleDunRedDot when DungeonUpdate is raised.
    /// </summary>
    public void AddDungeonBox(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Box", false);

        UIRed.Add(info.Name, info);
    }

    public void CheckDungeonBoxEvent()
    {
        if (PLAYER.SingleDunRedDot)
        {
            UIRed["DungeonBox"].Condition["Box"] = true;
        }
        else
        {
            UIRed["DungeonBox"].Condition["Box"] = false;
        }

        UIRed["DungeonBox"].Done = false;
    }

    /// <summary>
    /// Pushes the Box input to grid/Sprite_Dun once the player info panel and its function menu are
    /// both visible.
    /// </summary>
    void ProcessDungeonBox()
    {
        if (UI.IsPanelVisible<Panel_PlayerInfoSimple>())
        {
            if (!UIRed["DungeonBox"].Done)
            {
                var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
                if (panel.function.IsMenuVisible())
                {
                    if (UIRed["DungeonBox"].Condition["Box"])
                    {
                        panel.function.SetItemRed("grid/Sprite_Dun", true);
                    }
                    else
                    {
                        panel.function.SetItemRed("grid/Sprite_Dun", false);
                    }
                    UIRed["DungeonBox"].Done = true;
                }
            }
        }
    }
    #endregion

    #region Equip
    /// <summary>
    /// TopEquipStren holds one input per operation: Refine, Star, Inlay and Baptize. Each is true
    /// while at least one equipment slot has that operation lit.
    /// </summary>
    public void AddStren(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Refine", false);
        info.Condition.Add("Star", false);
        info.Condition.Add("Inlay", false);
        info.Condition.Add("Baptize", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Per-operation aggregate with one input per slot, Equip1 to Equip9, where slot index i maps
    /// to key Equip(i+1). The Star, Inlay and Baptize aggregates use the same layout.
    /// </summary>
    public void AddTotalRefine(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Equip1", false);
        info.Condition.Add("Equip2", false);
        info.Condition.Add("Equip3", false);
        info.Condition.Add("Equip4", false);
        info.Condition.Add("Equip5", false);
        info.Condition.Add("Equip6", false);
        info.Condition.Add("Equip7", false);
        info.Condition.Add("Equip8", false);
        info.Condition.Add("Equip9", false);

        UIRed.Add(info.Name, info);
    }

    public void AddTotalRaiseStar(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Equip1", false);
        info.Condition.Add("Equip2", false);
        info.Condition.Add("Equip3", false);
        info.Condition.Add("Equip4", false);
        info.Condition.Add("Equip5", false);
        info.Condition.Add("Equip6", false);
        info.Condition.Add("Equip7", false);
        info.Condition.Add("Equip8", false);
        info.Condition.Add("Equip9", false);

        UIRed.Add(info.Name, info);
    }

    public void AddTotalInlay(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Equip1", false);
        info.Condition.Add("Equip2", false);
        info.Condition.Add("Equip3", false);
        info.Condition.Add("Equip4", false);
        info.Condition.Add("Equip5", false);
        info.Condition.Add("Equip6", false);
        info.Condition.Add("Equip7", false);
        info.Condition.Add("Equip8", false);
        info.Condition.Add("Equip9", false);

        UIRed.Add(info.Name, info);
    }

    public void AddTotalBaptize(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Equip1", false);
        info.Condition.Add("Equip2", false);
        info.Condition.Add("Equip3", false);
        info.Condition.Add("Equip4", false);
        info.Condition.Add("Equip5", false);
        info.Condition.Add("Equip6", false);
        info.Condition.Add("Equip7", false);
        info.Condition.Add("Equip8", false);
        info.Condition.Add("Equip9", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Per-slot record, registered as Equip1 to Equip9, with one input per operation. It mirrors
    /// the aggregates, so a slot's state can be read by slot or by operation.
    /// </summary>
    public void AddEquip(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Refine", false);
        info.Condition.Add("Star", false);
        info.Condition.Add("Inlay", false);
        info.Condition.Add("Baptize", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Marks the slot as lit for refine in both the aggregate and the slot record, then raises the
    /// top Refine input and the PlayerHud Stren input.
    /// </summary>
    void AddRefineEvent(int index)
    {
        UIRed["EquipRefine"].Condition["Equip" + index] = true;
        UIRed["Equip" + index].Condition["Refine"] = true;

        AddTopEquipRefineEvent();
    }

    /// <summary>
    /// Clears the slot in both records, then scans Equip1 to Equip9 of the aggregate. Only when no
    /// slot remains lit is the top Refine input cleared, which may in turn clear PlayerHud Stren.
    /// Example: if only Equip3 was lit and now fails, the scan finds nothing and
    /// ReduceTopEquipRefineEvent runs.
    /// </summary>
    void ReduceRefineEvent(int index)
    {
        UIRed["Equip" + index].Condition["Refine"] = false;
        UIRed["EquipRefine"].Condition["Equip" + index] = false;

        bool enable = false;
        for (int i = 0; i < UIRed["EquipRefine"].Condition.Count; i++)
        {
            if (UIRed["EquipRefine"].Condition["Equip" + (i + 1)])
            {
                enable = true;
                break;
            }
        }

        if (!enable)
        {
            ReduceTopEquipRefineEvent();
        }
    }

    /// <summary>
    /// Same pattern as AddRefineEvent, for the inlay operation.
    /// </summary>
    void AddInlayEvent(int index)
    {
        UIRed["EquipInlay"].Condition["Equip" + index] = true;
        UIRed["Equip" + index].Condition["Inlay"] = true;

        AddTopEquipInlayEvent();
    }

    /// <summary>
    /// Same pattern as ReduceRefineEvent: the top Inlay input clears only when no slot has inlay
    /// lit.
    /// </summary>
    void ReduceInlayEvent(int index)
    {
        UIRed["Equip" + index].Condition["Inlay"] = false;
        UIRed["EquipInlay"].Condition["Equip" + index] = false;

        bool enable = false;
        for (int i = 0; i < UIRed["EquipInlay"].Condition.Count; i++)
        {
            if (UIRed["EquipInlay"].Condition["Equip" + (i + 1)])
            {
                enable = true;
                break;
            }
        }

        if (!enable)
        {
            ReduceTopEquipInlayEvent();
        }
    }

    /// <summary>
    /// Same pattern as AddRefineEvent, for raising stars.
    /// </summary>
    void AddEquipStarEvent(int index)
    {
        UIRed["EquipStar"].Condition["Equip" + index] = true;
        UIRed["Equip" + index].Condition["Star"] = true;

        AddTopEquipStarEvent();
    }

    /// <summary>
    /// Same pattern as ReduceRefineEvent, for the Star aggregate and the top Star input.
    /// </summary>
    void ReduceEquipStarEvent(int index)
    {
        UIRed["EquipStar"].Condition["Equip" + index] = false;
        UIRed["Equip" + index].Condition["Star"] = false;

        bool enable = false;
        for (int i = 0; i < UIRed["EquipStar"].Condition.Count; i++)
        {
            if (UIRed["EquipStar"].Condition["Equip" + (i + 1)])
            {
                enable = true;
                break;
            }
        }

        if (!enable)
        {
            ReduceTopEquipStarEvent();
        }
    }

    /// <summary>
    /// Same pattern as AddRefineEvent, for baptize.
    /// </summary>
    void AddBaptizeEvent(int index)
    {
        UIRed["EquipBaptize"].Condition["Equip" + index] = true;
        UIRed["Equip" + index].Condition["Baptize"] = true;

        AddTopEquipBaptizeEvent();
    }

    /// <summary>
    /// Same pattern as ReduceRefineEvent, for the Baptize aggregate and the top Baptize input.
    /// </summary>
    void ReduceBaptizeEvent(int index)
    {
        UIRed["Equip" + index].Condition["Baptize"] = false;
        UIRed["EquipBaptize"].Condition["Equip" + index] = false;

        bool enable = false;
        for (int i = 0; i < UIRed["EquipBaptize"].Condition.Count; i++)
        {
            if (UIRed["EquipBaptize"].Condition["Equip" + (i + 1)])
            {
                enable = true;
                break;
            }
        }

        if (!enable)
        {
            ReduceTopEquipBaptizeEvent();
        }
    }

    /// <summary>
    /// Clears PlayerHud Stren only when all four TopEquipStren inputs are false. The Add methods
    /// set Stren directly, so it rises as soon as any one operation lights and falls only through
    /// this check.
    /// </summary>
    void ReduceTopEquipStren()
    {
        bool enable = false;
        foreach (var cnd in UIRed["TopEquipStren"].Condition.Values)
        {
            if (cnd)
            {
                enable = true;
                break;
            }
        }

        if (!enable)
        {
            UIRed["PlayerHud"].Condition["Stren"] = false;
        }
    }

    /// <summary>
    /// Raising any one top operation input also raises the hud Stren input; the other three Add top
    /// methods do the same.
    /// </summary>
    void AddTopEquipRefineEvent()
    {
        UIRed["TopEquipStren"].Condition["Refine"] = true;
        UIRed["PlayerHud"].Condition["Stren"] = true;
    }

    void AddTopEquipStarEvent()
    {
        UIRed["TopEquipStren"].Condition["Star"] = true;
        UIRed["PlayerHud"].Condition["Stren"] = true;
    }

    void AddTopEquipInlayEvent()
    {
        UIRed["TopEquipStren"].Condition["Inlay"] = true;
        UIRed["PlayerHud"].Condition["Stren"] = true;
    }

    void AddTopEquipBaptizeEvent()
    {
        UIRed["TopEquipStren"].Condition["Baptize"] = true;
        UIRed["PlayerHud"].Condition["Stren"] = true;
    }

    /// <summary>
    /// Each Reduce top method clears its own input first, so ReduceTopEquipStren sees the updated
    /// set.
    /// </summary>
    void ReduceTopEquipInlayEvent()
    {
        UIRed["TopEquipStren"].Condition["Inlay"] = false;
        ReduceTopEquipStren();
    }

    void ReduceTopEquipRefineEvent()
    {
        UIRed["TopEquipStren"].Condition["Refine"] = false;
        ReduceTopEquipStren();
    }

    void ReduceTopEquipStarEvent()
    {
        UIRed["TopEquipStren"].Condition["Star"] = false;
        ReduceTopEquipStren();
    }

    void ReduceTopEquipBaptizeEvent()
    {
        UIRed["TopEquipStren"].Condition["Baptize"] = false;
        ReduceTopEquipStren();
    }

    /// <summary>
    /// Part of the Level pass. For each of the nine slot cards, copies the four player-wide unlock
    /// checks onto the card, skipping empty slots. The checks take no per-card argument, so every
    /// slot gets the same four values.
    /// </summary>
    void CheckEquipLevelCondition()
    {
        for (int i = 0; i < 9; i++)
        {
            var info = PLAYER.GetEquippedCard(i);

            if (info != null)
            {
                if (PLAYER.CheckRefineUnlock())
                {
                    info.RefineUnlock = true;
                }
                else
                {
                    info.RefineUnlock = false;
                }

                if (PLAYER.CheckRaiseStarUnlock())
                {
                    info.RaiseStarUnlock = true;
                }
                else
                {
                    info.RaiseStarUnlock = false;
                }

                if (PLAYER.CheckInlayUnlock())
                {
                    info.InlayUnlock = true;
                }
                else
                {
                    info.InlayUnlock = false;
                }

                if (PLAYER.CheckBaptizeUnlock())
                {
                    info.BaptizeUnlock = true;
                }
                else
                {
                    info.BaptizeUnlock = false;
                }
            }
        }
    }

    /// <summary>
    /// Part of the Card pass. For each equipped slot card it sets three flags and refreshes the
    /// same unlock flags as CheckEquipLevelCondition. RefineMatPass comes from the EquipRefine row
    /// keyed by the card's RefineLevel. RaiseStarMatPass comes from the EquipRaiseStar row keyed by
    /// its Star. InlayPass comes from CanEquipJewels.
    /// </summary>
    void CheckEquipCardCondition()
    {
        for (int i = 0; i < 9; i++)
        {
            var info = PLAYER.GetEquippedCard(i);

            if (info != null)
            {
                if (info.IsEquipped)
                {
                    bool enable = false;
                    var infoRefine = DataProperty.DataListManager.inst.GetData("EquipRefine", info.RefineLevel);
                    enable = PLAYER.CheckEquipRefineMat(infoRefine);
                    if (enable)
                    {
                        info.RefineMatPass = true;
                    }
                    else
                    {
                        info.RefineMatPass = false;
                    }

                    if (PLAYER.CheckRefineUnlock())
                    {
                        info.RefineUnlock = true;
                    }
                    else
                    {
                        info.RefineUnlock = false;
                    }

                    enable = false;
                    var infoRaiseStar = DataProperty.DataListManager.inst.GetData("EquipRaiseStar", info.Star);
                    enable = PLAYER.CheckEquipRaiseMat(infoRaiseStar);
                    if (enable)
                    {
                        info.RaiseStarMatPass = true;
                    }
                    else
                    {
                        info.RaiseStarMatPass = false;
                    }

                    if (info != null)
                    {
                        if (PLAYER.CheckRaiseStarUnlock())
                        {
                            info.RaiseStarUnlock = true;
                        }
                        else
                        {
                            info.RaiseStarUnlock = false;
                        }                    
                    }

                    #region CheckJewel
                    // InlayPass simply mirrors CanEquipJewels; no gold or level check applies to
                    // inlay.
                    if (info.CanEquipJewels)
                    {
                        info.InlayPass = true;
                    }
                    else
                    {
                        info.InlayPass = false;
                    }              

                    if (PLAYER.CheckInlayUnlock())
                    {
                        info.InlayUnlock = true;
                    }
                    else
                    {
                        info.InlayUnlock = false;
                    }
                    #endregion

                    if (PLAYER.CheckBaptizeUnlock())
                    {
                        info.BaptizeUnlock = true;
                    }
                    else
                    {
                        info.BaptizeUnlock = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Part of the Gold pass. RefineLevelPass needs RefineLevel below both MaxRefineLevel and the
    /// player's level, and only then is the gold check made. Example: player level 30 with refine
    /// 30 gives RefineLevelPass false, and RefineGoldPass keeps its old value. CheckEquipEvent
    /// ignores that old value because it also requires RefineLevelPass.
    /// </summary>
    void CheckEquipGoldCondition()
    {
        for (int i = 0; i < 9; i++)
        {
            var info = PLAYER.GetEquippedCard(i);
            if (info != null && info.IsEquipped)
            {
                bool enable = (info.RefineLevel < info.MaxRefineLevel && info.RefineLevel < PLAYER.CurrentActorInfo.level);
                if (enable)
                {
                    info.RefineLevelPass = true;
                    var infoRefine = DataProperty.DataListManager.inst.GetData("EquipRefine", info.RefineLevel);

                    enable = PLAYER.CheckEquipRefineGold(info, infoRefine);
                    if (enable)
                    {
                        info.RefineGoldPass = true;
                    }
                    else
                    {
                        info.RefineGoldPass = false;
                    }
                }
                else
                {
                    info.RefineLevelPass = false;
                }

            }

            // Raising stars has no player-level cap: the only level test is Star below
            // MaxRaiseStarLevel. At the cap the gold check is skipped in the same way as for
            // refine.
            if (info != null && info.IsEquipped)
            {
                bool enable = info.Star < info.MaxRaiseStarLevel;
                if (enable)
                {
                    info.RaiseStarLevelPass = true;
                    var infoRaiseStar = DataProperty.DataListManager.inst.GetData("EquipRaiseStar", info.Star);

                    enable = PLAYER.CheckEquipRaiseGold(info, infoRaiseStar);
                    if (enable)
                    {
                        info.RaiseStarGoldPass = true;
                    }
                    else
                    {
                        info.RaiseStarGoldPass = false;
                    }
                }
                else
                {
                    info.RaiseStarLevelPass = false;
                }
            }
        }
    }

    /// <summary>
    /// Refreshes Panel_EquipOperation when any of the four aggregates is pending, then the action
    /// bar equipment icon. The panel step marks all four aggregates done together, including any
    /// that were already done.
    /// </summary>
    void ProcessEquipStren()
    {
        if (UI.IsPanelVisible<Panel_EquipOperation>())
        {
            // Any one pending aggregate triggers a full refresh of every slot marker and all four
            // tab dots.
            if (!UIRed["EquipRefine"].Done || !UIRed["EquipStar"].Done || !UIRed["EquipInlay"].Done || !UIRed["EquipBaptize"].Done)
            {
                Panel_EquipOperation panel = UI.GetPanel<Panel_EquipOperation>();

                bool totRefine = false;
                bool totStar = false;
                bool totInlay = false;
                bool totBaptize = false;
                // CurTab picks which operation's slot inputs are shown: 1 Refine, 2 Star, 3 Inlay,
                // 4 Baptize. It must be one of these for str to name an existing condition key.
                int tabIndex = panel.CurTab;
                string str = string.Empty;
                // one records that focus has already moved in this pass. one2 records that the
                // currently selected card has no event for the shown operation, which allows focus
                // to move to a slot that has one.
                bool one = false;
                bool one2 = false;
                // i walks all nine slots, while j counts only occupied slots and gives the
                // one-based position passed to FocusOn. Example: slot 0 empty, slots 1 and 2
                // equipped, only slot 2 lit, and curCard without an event. Slot 1 raises j to 1,
                // so slot 2 gets focus at position 2.
                for (int i = 0, j = 0; i < UIRed["EquipRefine"].Condition.Count; i++)
                {
                    // one2 is recomputed on each iteration from PLAYER.curCard, which does not
                    // change inside the loop. Clearing it after a focus therefore lasts only until
                    // the next iteration; the one flag is what prevents a second focus.
                    if (tabIndex == 1)
                    {
                        str = "Refine";
                        if (PLAYER.curCard != null && !PLAYER.CheckEquipRefineEvent(PLAYER.curCard))
                        {
                            one2 = true;
                        }
                    }
                    else if (tabIndex == 2)
                    {
                        str = "Star";
                        if (PLAYER.curCard != null && !PLAYER.CheckEquipRaiseEvent(PLAYER.curCard))
                        {
                            one2 = true;
                        }

                    }
                    else if (tabIndex == 3)
                    {
                        str = "Inlay";
                        if (PLAYER.curCard != null && !PLAYER.curCard.CanEquipJewel)
                        {
                            one2 = true;
                        }

                    }

                    else if (tabIndex == 4)
                    {
                        str = "Baptize";
                        if (PLAYER.curCard != null && !PLAYER.curCard.CheckBaptizeRedEvent())
                        {
                            one2 = true;
                        }
                    }

                    // Slot cards are fetched by slot index. Empty slots get no marker and do not
                    // advance j, but they still count toward the tab totals below.
                    var info = PLAYER.GetEquippedCard(i);
                    if (info != null)
                    {
                        // Reads the slot record for the shown operation, not the aggregate.
                        if (UIRed["Equip" + (i + 1)].Condition[str])
                        {
                            // For Baptize the slot marker is set to false even when the input is
                            // true; the Baptize tab dot below still reflects it.
                            if (str != "Baptize")
                            {
                                panel.SetEquipEvent(info, true);
                            }
                            else
                            {
                                panel.SetEquipEvent(info, false);
                            }

                            if (!one)
                            {
                                if (one2)
                                {
                                    one = true;
                                    one2 = false;
                                    panel.FocusOn(info, j + 1);
                                }
                            }
                        }
                        else
                        {
                            panel.SetEquipEvent(info, false);
                        }
                        j++;
                    }

                    // Tab totals are OR-ed across all nine slots from the aggregates, whatever tab
                    // is shown.
                    if (UIRed["EquipRefine"].Condition["Equip" + (i + 1)])
                    {
                        totRefine = true;
                    }
                    if (UIRed["EquipStar"].Condition["Equip" + (i + 1)])
                    {
                        totStar = true;
                    }
                    if (UIRed["EquipInlay"].Condition["Equip" + (i + 1)])
                    {
                        totInlay = true;
                    }
                    if (UIRed["EquipBaptize"].Condition["Equip" + (i + 1)])
                    {
                        totBaptize = true;
                    }
                }

                if (totRefine)
                {
                    panel.SetTabEvent(1, true);
                }
                else
                {
                    panel.SetTabEvent(1, false);
                }
                if (totStar)
                {
                    panel.SetTabEvent(2, true);
                }
                else
                {
                    panel.SetTabEvent(2, false);
                }
                if (totInlay)
                {
                    panel.SetTabEvent(3, true);
                }
                else
                {
                    panel.SetTabEvent(3, false);
                }

                if (totBaptize)
                {
                    panel.SetTabEvent(4, true);
                }
                else
                {
                    panel.SetTabEvent(4, false);
                }
                UIRed["EquipRefine"].Done = true;
                UIRed["EquipStar"].Done = true;
                UIRed["EquipInlay"].Done = true;
                UIRed["EquipBaptize"].Done = true;
            }
        }

        // The equipment action icon is lit when any of the four top inputs is true.
        if (Widget_Action_new.showItem)
        {
            if (!UIRed["TopEquipStren"].Done)
            {
                bool enable = false;

                foreach (var cnd in UIRed["TopEquipStren"].Condition.Values)
                {
                    if (cnd)
                    {
                        enable = true;
                        break;
                    }
                }

                if (enable)
                {
                    UI.GetPanel<Panel_PlayerInfoSimple>().action.SetTopItemEnable("Sprite_Equip", true);
                }
                else
                {
                    UI.GetPanel<Panel_PlayerInfoSimple>().action.SetTopItemEnable("Sprite_Equip", false);
                }

                UIRed["TopEquipStren"].Done = true;
            }
        }
    }

    /// <summary>
    /// Run calls this when Gold, Card or Level is raised, after the matching condition methods in
    /// the same pass. Each equipped slot adds or removes its four operation events from the pass
    /// flags on its card. An empty or unequipped slot keeps the inputs it had.
    /// </summary>
    void CheckEquipEvent()
    {
        for (int i = 0; i < 9; i++)
        {
            var info = PLAYER.GetEquippedCard(i);

            if (info != null)
            {
                if (info.IsEquipped)
                {
                    // Refine needs gold, level, materials and unlock, and raising stars needs the
                    // same four. Inlay needs unlock and InlayPass. Baptize needs unlock and the
                    // card's own CheckBaptizeRedEvent.
                    if (info.RefineGoldPass && info.RefineLevelPass && info.RefineMatPass && info.RefineUnlock)
                    {
                        AddRefineEvent(i + 1);
                    }
                    else
                    {
                        ReduceRefineEvent(i + 1);
                    }

                    if (info.RaiseStarGoldPass && info.RaiseStarLevelPass && info.RaiseStarMatPass && info.RaiseStarUnlock)
                    {
                        AddEquipStarEvent(i + 1);
                    }
                    else
                    {
                        ReduceEquipStarEvent(i + 1);
                    }

                    if (info.InlayUnlock && info.InlayPass)
                    {
                        AddInlayEvent(i + 1);
                    }
                    else
                    {
                        ReduceInlayEvent(i + 1);
                    }

                    if (info.BaptizeUnlock && info.CheckBaptizeRedEvent())
                    {
                        AddBaptizeEvent(i + 1);
                    }
                    else
                    {
                        ReduceBaptizeEvent(i + 1);
                    }
                }
            }

            // Each slot record is marked not done, even for empty slots.
            UIRed["Equip" + (i + 1)].Done = false;
        }

        UIRed["EquipRefine"].Done = false;
        UIRed["EquipStar"].Done = false;
        UIRed["EquipInlay"].Done = false;
        UIRed["EquipBaptize"].Done = false;
        UIRed["TopEquipStren"].Done = false;
        UIRed["PlayerHud"].Done = false;
    }
    #endregion

    #region FaceBook
    /// <summary>
    /// Single Event input for the FaceBook share button.
    /// </summary>
    public void AddFaceBook(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Event", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Acts only when FaceBookShare is raised. Then the input follows SDKUtil.inst.FBRedEvent() and
    /// the record is marked not done.
    /// </summary>
    public void CheckFaceBook()
    {
        if (EventDic[EventType.FaceBookShare].Changed)
        {
            UIRed["FaceBook"].Condition["Event"] = false;
            if (SDKUtil.inst.FBRedEvent())
            {
                UIRed["FaceBook"].Condition["Event"] = true;
            }
            else
            {
                UIRed["FaceBook"].Condition["Event"] = false;
            }
            UIRed["FaceBook"].Done = false;
        }
    }

    /// <summary>
    /// Pushes to Sprite_FB/event only while MapManager.inst.IsTown() is true. Outside town, Done
    /// stays false and the push waits.
    /// </summary>
    void ProcessFB()
    {
        if (UI.IsPanelVisible<Panel_PlayerInfoSimple>())
        {
            if (!UIRed["FaceBook"].Done)
            {
                var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
                if (MapManager.inst.IsTown())
                {
                    if (UIRed["FaceBook"].Condition["Event"])
                    {
                        panel.action.SetItemStatus("Sprite_FB/event", true);
                    }
                    else
                    {
                        panel.action.SetItemStatus("Sprite_FB/event", false);
                    }
                    UIRed["FaceBook"].Done = true;
                }
            }
        }
    }
    #endregion

    #region Social
    /// <summary>
    /// Family, FamilyPanel and FamilyApplyBtn each hold one Apply input, and CheckApplyEvent always
    /// sets the three together.
    /// </summary>
    public void AddFamily(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Apply", false);

        UIRed.Add(info.Name, info);
    }

    public void AddFamilyPanel(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Apply", false);

        UIRed.Add(info.Name, info);
    }

    public void AddFamilyApplyBtn(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Apply", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// When Apply is raised, the three inputs become true only if FunctionOpen() holds and either
    /// HasApplyEvent is set or RealTimeFamilyId is -1.
    /// </summary>
    public void CheckApplyEvent()
    {
        if (EventDic[EventType.Apply].Changed)
        {
            FamilyManager mgr = FamilyManager.Inst;

            if (mgr.HasApplyEvent || mgr.RealTimeFamilyId == -1)
            {
                if (mgr.FunctionOpen())
                {
                    UIRed["FamilyPanel"].Condition["Apply"] = true;
                    UIRed["FamilyApplyBtn"].Condition["Apply"] = true;
                    UIRed["Family"].Condition["Apply"] = true;
                }
                else
                {
                    UIRed["FamilyPanel"].Condition["Apply"] = false;
                    UIRed["FamilyApplyBtn"].Condition["Apply"] = false;
                    UIRed["Family"].Condition["Apply"] = false;
                }
            }
            else
            {
                UIRed["FamilyPanel"].Condition["Apply"] = false;
                UIRed["FamilyApplyBtn"].Condition["Apply"] = false;
                UIRed["Family"].Condition["Apply"] = false;
            }

            // Cleared on every check, lit or not, so a later check sees HasApplyEvent only if it
            // is set again.
            mgr.HasApplyEvent = false;

            UIRed["FamilyPanel"].Done = false;
            UIRed["Family"].Done = false;
            UIRed["FamilyApplyBtn"].Done = false;
        }
    }

    /// <summary>
    /// All three pushes also require RealTimeFamilyId to differ from -1, so with an id of -1 the
    /// inputs can be true while every marker stays off. The apply button is refreshed only while
    /// Panel_Camp's tabIndex is 1; on other tabs its Done stays false.
    /// </summary>
    void ProcessFamily()
    {

        if (Widget_Action_new.showItem)
        {
            if (!UIRed["Family"].Done)
            {
                // Writes the same Sprite_Guild icon as ProcessCampCharge and ProcessFamilyDungeon.
                if (UIRed["Family"].Condition["Apply"] && FamilyManager.Inst.RealTimeFamilyId != -1)
                {
                    UI.GetPanel<Panel_PlayerInfoSimple>().action.SetTopItemEnable("Sprite_Guild", true);
                }
                else
                {
                    UI.GetPanel<Panel_PlayerInfoSimple>().action.SetTopItemEnable("Sprite_Guild", false);
                }

                UIRed["Family"].Done = true;
            }
        }

        if (UI.IsPanelVisible<Panel_Camp>())
        {
            if (!UIRed["FamilyPanel"].Done)
            {
                Panel_Camp panel = UI.GetPanel<Panel_Camp>();
                if (UIRed["FamilyPanel"].Condition["Apply"] && FamilyManager.Inst.RealTimeFamilyId != -1)
                {
                    panel.UpdateTabRed("Family", true);
                }
                else
                {
                    panel.UpdateTabRed("Family", false);
                }
                UIRed["FamilyPanel"].Done = true;
            }

            if (UI.GetPanel<Panel_Camp>().tabIndex == 1)
            {
                if (!UIRed["FamilyApplyBtn"].Done)
                {
                    Panel_Camp panel = UI.GetPanel<Panel_Camp>();
                    if (UIRed["FamilyApplyBtn"].Condition["Apply"] && FamilyManager.Inst.RealTimeFamilyId != -1)
                    {
                        panel.UpdateFamilyApplyBtn(true);
                    }
                    else
                    {
                        panel.UpdateFamilyApplyBtn(false);
                    }
                    UIRed["FamilyApplyBtn"].Done = true;
                }
            }
        }
    }
    #endregion

    #region Family Dungeon
    /// <summary>
    /// FamilyDungeon and FamilyDungeonPanel share one input name and are set together from
    /// FamilyDungeonManager.Inst.RedEvent.
    /// </summary>
    public void AddFamilyDungeon(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("FamilyDungeon", false);

        UIRed.Add(info.Name, info);
    }

    public void AddFamilyDungeonPanel(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("FamilyDungeon", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Also copies the result into the PlayerHud FamilyDungeon input. PlayerHud's Done is not reset
    /// here, so the portrait dot updates when another check resets it. CheckPetTreasure does this
    /// on every Time raise, so the dot follows within a few seconds.
    /// </summary>
    public void CheckFamilyDungeonEvent()
    {
        if (EventDic[EventType.FamilyDungeonRefresh].Changed)
        {
            FamilyDungeonManager mgr = FamilyDungeonManager.Inst;

            if (mgr.RedEvent)
            {
                UIRed["FamilyDungeon"].Condition["FamilyDungeon"] = true;
                UIRed["FamilyDungeonPanel"].Condition["FamilyDungeon"] = true;
            }
            else
            {
                UIRed["FamilyDungeon"].Condition["FamilyDungeon"] = false;
                UIRed["FamilyDungeonPanel"].Condition["FamilyDungeon"] = false;
            }

            UIRed["FamilyDungeon"].Done = false;
            UIRed["FamilyDungeonPanel"].Done = false;

            if (UIRed["FamilyDungeon"].Condition["FamilyDungeon"])
            {
                UIRed["PlayerHud"].Condition["FamilyDungeon"] = true;
            }
            else
            {
                UIRed["PlayerHud"].Condition["FamilyDungeon"] = false;
            }
        }
    }

    /// <summary>
    /// The Panel_Camp tab write requires a family id other than -1; the top icon write does not.
    /// </summary>
    void ProcessFamilyDungeon()
    {
        if (Widget_Action_new.showItem)
        {
            if (!UIRed["FamilyDungeon"].Done)
            {
                if (UIRed["FamilyDungeon"].Condition["FamilyDungeon"])
                {
                    UI.GetPanel<Panel_PlayerInfoSimple>().action.SetTopItemEnable("Sprite_Guild", true);
                }
                else
                {
                    UI.GetPanel<Panel_PlayerInfoSimple>().action.SetTopItemEnable("Sprite_Guild", false);
                }

                UIRed["FamilyDungeon"].Done = true;
            }
        }

        if (UI.IsPanelVisible<Panel_Camp>())
        {
            if (!UIRed["FamilyDungeonPanel"].Done)
            {
                Panel_Camp panel = UI.GetPanel<Panel_Camp>();
                if (UIRed["FamilyDungeonPanel"].Condition["FamilyDungeon"] && FamilyManager.Inst.RealTimeFamilyId != -1)
                {
                    panel.UpdateTabRed("Family", true);
                }
                else
                {
                    panel.UpdateTabRed("Family", false);
                }
                UIRed["FamilyDungeonPanel"].Done = true;
            }
        }
    }
    #endregion

    #region Friend

    /// <summary>
    /// Single Heart input for the friends icon.
    /// </summary>
    public void AddTopFriend(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Heart", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Copies Friends.IsShowRedDot into TopFriend Heart and PlayerHud Friend, and marks both not
    /// done.
    /// </summary>
    public void CheckFriendEvent()
    {
        if (Friends.IsShowRedDot)
        {
            UIRed["PlayerHud"].Condition["Friend"] = true;
            UIRed["TopFriend"].Condition["Heart"] = true;
        }
        else
        {
            UIRed["PlayerHud"].Condition["Friend"] = false;
            UIRed["TopFriend"].Condition["Heart"] = false;
        }

        UIRed["TopFriend"].Done = false;
        UIRed["PlayerHud"].Done = false;
    }

    /// <summary>
    /// Writes only the Sprite_Firends icon. The PlayerHud Friend input reaches the screen through
    /// the portrait step in Run.
    /// </summary>
    void ProcessFriend()
    {
        if (Widget_Action_new.showItem)
        {
            if (!UIRed["TopFriend"].Done)
            {
                if (UIRed["TopFriend"].Condition["Heart"])
                {
                    UI.GetPanel<Panel_PlayerInfoSimple>().action.SetTopItemEnable("Sprite_Firends", true);
                }
                else
                {
                    UI.GetPanel<Panel_PlayerInfoSimple>().action.SetTopItemEnable("Sprite_Firends", false);
                }

                UIRed["TopFriend"].Done = true;
            }
        }
    }
    #endregion

    #region Action Luck
    /// <summary>
    /// Init registers both Lucky and DiamondLucky through this method, so each has an Event input.
    /// </summary>
    public void AddLucky(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Event", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Init registers both LuckyEvent and DiamondLuckyEvent through this method, each with Normal
    /// and Advanced inputs.
    /// </summary>
    public void AddLuckyEvent(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Normal", false);
        info.Condition.Add("Advanced", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Builds the same single Event record as AddLucky.
    /// </summary>
    public void AddDiamondLucky(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Event", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Builds the same two inputs as AddLuckyEvent in the other order; order does not affect key
    /// lookups.
    /// </summary>
    public void AddDiamondLuckyEvent(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Advanced", false);
        info.Condition.Add("Normal", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// When Diamond is raised and the diamond draw is open, Advanced lights when the player's
    /// diamonds reach DiamondAdvancedCost, and Normal lights when DiamondNorSingleTime equals 1.
    /// Event is true if either lit. Example: a cost of 280 with 300 diamonds lights Advanced. Both
    /// records are marked not done on every call, even when the flag is down.
    /// </summary>
    public void CheckDiamondLucky()
    {
        if (EventDic[EventType.Diamond].Changed)
        {
            UIRed["DiamondLuckyEvent"].Condition["Advanced"] = false;
            UIRed["DiamondLuckyEvent"].Condition["Normal"] = false;
            bool enable = false;
            var luck = LuckDraw.Inst;
            if (luck.IsDiamondOpen)
            {
                if (PLAYER.Currrencise[CurrenciesType.Diamond] >= luck.DiamondAdvancedCost)
                {
                    UIRed["DiamondLuckyEvent"].Condition["Advanced"] = true;
                    enable = true;
                }

                if (luck.DiamondNorSingleTime == 1)
                {
                    UIRed["DiamondLuckyEvent"].Condition["Normal"] = true;
                    enable = true;
                }
            }

            if (enable)
            {
                UIRed["DiamondLucky"].Condition["Event"] = true;
            }
            else
            {
                UIRed["DiamondLucky"].Condition["Event"] = false;
            }
        }

        UIRed["DiamondLucky"].Done = false;
        UIRed["DiamondLuckyEvent"].Done = false;
    }
    /// <summary>
    /// Keyed on the Recharge flag. When the draw is open, Normal lights while NormalRestTime is
    /// above zero and Advanced while AdvancedRestTime is. A closed draw leaves both false. Both
    /// records are marked not done on every call.
    /// </summary>
    public void CheckLucky()
    {
        if (EventDic[EventType.Recharge].Changed)
        {
            UIRed["LuckyEvent"].Condition["Advanced"] = false;
            UIRed["LuckyEvent"].Condition["Normal"] = false;
            bool enable = false;
            var luck = LuckDraw.Inst;
            if (luck.IsOpen)
            {
                if (luck.NormalRestTime > 0)
                {
                    UIRed["LuckyEvent"].Condition["Normal"] = true;
                    enable = true;
                }
                if (luck.AdvancedRestTime > 0)
                {
                    UIRed["LuckyEvent"].Condition["Advanced"] = true;
                    enable = true;
                }
            }

            if (enable)
            {
                UIRed["Lucky"].Condition["Event"] = true;
            }
            else
            {
                UIRed["Lucky"].Condition["Event"] = false;
            }
        }

        UIRed["Lucky"].Done = false;
        UIRed["LuckyEvent"].Done = false;
    }

    /// <summary>
    /// The menu sprite follows the Event input, but Panel_DiamondLuckyDraw's switch follows only
    /// Advanced. A state with only Normal lit shows the menu dot but not the switch.
    /// </summary>
    void ProcessDiamondLuckyDraw()
    {
        if (UI.IsPanelVisible<Panel_PlayerInfoSimple>())
        {
            if (!UIRed["DiamondLucky"].Done)
            {
                var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
                if (panel.function.IsMenuVisible())
                {
                    if (UIRed["DiamondLucky"].Condition["Event"])
                    {
                        panel.function.SetItemRed("grid1/Sprite_DiamondLuckyDraw", true);
                    }
                    else
                    {
                        panel.function.SetItemRed("grid1/Sprite_DiamondLuckyDraw", false);
                    }
                    UIRed["DiamondLucky"].Done = true;
                }
            }
        }


        if (UI.IsPanelVisible<Panel_DiamondLuckyDraw>())
        {
            if (!UIRed["DiamondLuckyEvent"].Done)
            {
                Panel_DiamondLuckyDraw panel = UI.GetPanel<Panel_DiamondLuckyDraw>();
                if (UIRed["DiamondLuckyEvent"].Condition["Advanced"])
                {
                    panel.SetSwitchEvent(true);
                }
                else
                {
                    panel.SetSwitchEvent(false);
                }

                UIRed["DiamondLuckyEvent"].Done = true;
            }
        }
    }

    /// <summary>
    /// Same split as the diamond draw: the menu sprite follows Event, and the panel switch follows
    /// Advanced only.
    /// </summary>
    void ProcessLuckyDraw()
    {
        if (UI.IsPanelVisible<Panel_PlayerInfoSimple>())
        {
            if (!UIRed["Lucky"].Done)
            {
                var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
                if (panel.function.IsMenuVisible())
                {
                    if (UIRed["Lucky"].Condition["Event"])
                    {
                        panel.function.SetItemRed("grid1/Sprite_LuckyDraw", true);
                    }
                    else
                    {
                        panel.function.SetItemRed("grid1/Sprite_LuckyDraw", false);
                    }
                    UIRed["Lucky"].Done = true;
                }
            }
        }

        if (UI.IsPanelVisible<Panel_LuckyDraw>())
        {
            if (!UIRed["LuckyEvent"].Done)
            {
                Panel_LuckyDraw panel = UI.GetPanel<Panel_LuckyDraw>();
                if (UIRed["LuckyEvent"].Condition["Advanced"])
                {
                    panel.SetSwitchEvent(true);
                }
                else
                {
                    panel.SetSwitchEvent(false);
                }

                UIRed["LuckyEvent"].Done = true;
            }
        }
    }
    #endregion

    /// <summary>
    /// Singleton hook. All registration and the coroutine start happen in Init.
    /// </summary>
    protected override void InitAwake()
    {       
        Init();
    }

    /// <summary>
    /// Registers every flag and record, then starts Run. Dictionary.Add throws on a duplicate key,
    /// so a second call on the same instance fails at the first EventDic.Add. The coroutine starts
    /// last, so Run begins only after every key it reads exists.
    /// </summary>
    public void Init()
    {
        EventDic.Add(EventType.Gold, new RedEventInfo(EventType.Gold));
        EventDic.Add(EventType.Card, new RedEventInfo(EventType.Card));
        EventDic.Add(EventType.Level, new RedEventInfo(EventType.Level));
        EventDic.Add(EventType.SkillLevel, new RedEventInfo(EventType.SkillLevel));
        EventDic.Add(EventType.Time, new RedEventInfo(EventType.Time));
        EventDic.Add(EventType.PetUpdate, new RedEventInfo(EventType.PetUpdate));
        EventDic.Add(EventType.DungeonUpdate, new RedEventInfo(EventType.DungeonUpdate));
        EventDic.Add(EventType.Email, new RedEventInfo(EventType.Email));
        EventDic.Add(EventType.Mission, new RedEventInfo(EventType.Mission));
        EventDic.Add(EventType.Benefit, new RedEventInfo(EventType.Benefit));
        EventDic.Add(EventType.Charge, new RedEventInfo(EventType.Charge));
        EventDic.Add(EventType.ActivityBox, new RedEventInfo(EventType.ActivityBox));
        EventDic.Add(EventType.CampDaily, new RedEventInfo(EventType.CampDaily));
        EventDic.Add(EventType.Welfare7Day, new RedEventInfo(EventType.Welfare7Day));
        EventDic.Add(EventType.WelfareSign, new RedEventInfo(EventType.WelfareSign));
        EventDic.Add(EventType.WelfareLevel, new RedEventInfo(EventType.WelfareLevel));
        EventDic.Add(EventType.WelfareOnLine, new RedEventInfo(EventType.WelfareOnLine));
        EventDic.Add(EventType.Christmas7Day, new RedEventInfo(EventType.Christmas7Day));
        EventDic.Add(EventType.ChristmasExchange, new RedEventInfo(EventType.ChristmasExchange));
        EventDic.Add(EventType.ChristmasMount, new RedEventInfo(EventType.ChristmasMount));
        EventDic.Add(EventType.Friend, new RedEventInfo(EventType.Friend));
        EventDic.Add(EventType.Apply, new RedEventInfo(EventType.Apply));
        EventDic.Add(EventType.VIPChanage, new RedEventInfo(EventType.VIPChanage));
        EventDic.Add(EventType.Gift1, new RedEventInfo(EventType.Gift1));
        EventDic.Add(EventType.Gift2, new RedEventInfo(EventType.Gift2));
        EventDic.Add(EventType.Gift3, new RedEventInfo(EventType.Gift3));
        EventDic.Add(EventType.Gift4, new RedEventInfo(EventType.Gift4));
        EventDic.Add(EventType.Gift5, new RedEventInfo(EventType.Gift5));
        EventDic.Add(EventType.Gift6, new RedEventInfo(EventType.Gift6));
        EventDic.Add(EventType.Gift7, new RedEventInfo(EventType.Gift7));
        EventDic.Add(EventType.Gift8, new RedEventInfo(EventType.Gift8));
        EventDic.Add(EventType.Gift9, new RedEventInfo(EventType.Gift9));
        EventDic.Add(EventType.Gift10, new RedEventInfo(EventType.Gift10));
        EventDic.Add(EventType.Gift11, new RedEventInfo(EventType.Gift11));
        EventDic.Add(EventType.Stronger, new RedEventInfo(EventType.Stronger));
        EventDic.Add(EventType.Recharge, new RedEventInfo(EventType.Recharge));               
        EventDic.Add(EventType.Shop, new RedEventInfo(EventType.Shop));                 
        EventDic.Add(EventType.Diamond, new RedEventInfo(EventType.Diamond));
        EventDic.Add(EventType.Mount, new RedEventInfo(EventType.Mount));
        EventDic.Add(EventType.FamilyDungeonRefresh, new RedEventInfo(EventType.FamilyDungeonRefresh));
        EventDic.Add(EventType.FaceBookShare, new RedEventInfo(EventType.FaceBookShare));
        EventDic.Add(EventType.HolidayLimitTimePet, new RedEventInfo(EventType.HolidayLimitTimePet));

        AddPlayHud("PlayerHud");

        AddStren("TopEquipStren");
        AddTotalRefine("EquipRefine");
        AddTotalRaiseStar("EquipStar");
        AddTotalInlay("EquipInlay");
        AddTotalBaptize("EquipBaptize");
        AddEquip("Equip1");
        AddEquip("Equip2");
        AddEquip("Equip3");
        AddEquip("Equip4");
        AddEquip("Equip5");
        AddEquip("Equip6");
        AddEquip("Equip7");
        AddEquip("Equip8");
        AddEquip("Equip9");

        AddTopSkill("TopSkill");
        AddSkill("Skill");

        AddTopPet("TopPet");
        AddFreePet("FreePet");

        AddOPPet("OPPet");
        AddPiecePet("PiecePet");

        AddPet("Pet");
        AddPetPiece("PetPiece");

        AddRaiseStarPet("PetRaiseStar");

        AddRevivePet("PetRevive");

        AddRefinePet("PetRefine");

        AddLevelUpPet("PetLevelUp");


        AddPetPanel("PetPanel");

        AddSocial("Social");
        AddCamp("Camp");
        AddCampEnergy("CampEnergy");

        AddDungeonBox("DungeonBox");
        AddActivity("Activity");
        AddActivityPanel("ActivityPanel");

        AddQuest("Quest");
        AddQuestPanel("QuestPanel");

        AddWelfare("Welfare");
        AddWelfarePanel("WelfarePanel");

        AddChristmas("Christmas");
        AddChristmasPanel("ChristmasPanel");

        AddTopFriend("TopFriend");

        AddFamily("Family");        
        AddFamilyApplyBtn("FamilyApplyBtn");
        AddFamilyPanel("FamilyPanel");

        AddVIP("VIP");
        AddVIPPanel("VIPPanel");

        AddRechargeTitle("RechargeTitle");
        AddRechargeGift("RechargeGift1");
        AddRechargeGift("RechargeGift2");
        AddRechargeGift("RechargeGift3");
        AddRechargeGift("RechargeGift4");
        AddRechargeGift("RechargeGift5");
        AddRechargeGift("RechargeGift6");
        AddRechargeGift("RechargeGift7");
        AddRechargeGift("RechargeGift8");
        AddRechargeGift("RechargeGift9");
        AddRechargeGift("RechargeGift10");
        AddRechargeGift("RechargeGift11");

        AddStronger("Stronger");
        AddStrongerCondition("StrongerItem");

        AddLucky("Lucky");
        AddLuckyEvent("LuckyEvent");
        AddShop("Shop");
        AddShopTab("ShopTab");
        // DiamondLucky and DiamondLuckyEvent reuse the lottery layouts, which provide the Event,
        // Advanced and Normal keys that CheckDiamondLucky writes.
        AddLucky("DiamondLucky");
        AddLuckyEvent("DiamondLuckyEvent");

        AddMount("Mount");

        AddFamilyDungeon("FamilyDungeon");
        AddFamilyDungeonPanel("FamilyDungeonPanel");

        AddFaceBook("FaceBook");
        // Reset so that an earlier SetQuit(true) does not stop the new loop at its first test.
        mQuit = false;
        // The coroutine runs on this component, so Unity stops it if the object is destroyed or
        // deactivated, whatever mQuit holds.
        StartCoroutine(Run());        
    }

    /// <summary>
    /// Hud inputs that CheckPlayerHud ORs into the portrait dot: Skill, Stren, Pet, Mount, Social,
    /// Friend and FamilyDungeon.
    /// </summary>
    public void AddPlayHud(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Skill", false);
        info.Condition.Add("Stren", false);
        info.Condition.Add("Pet", false);
        info.Condition.Add("Mount", false);
        info.Condition.Add("Social", false);
        info.Condition.Add("Friend", false);
        info.Condition.Add("FamilyDungeon", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// When set to true, Run exits the next time it tests its loop condition; a pass whose wait is
    /// already under way still runs once.
    /// </summary>
    public void SetQuit(bool enable)
    {
        mQuit = enable;
    }

    /// <summary>
    /// Polling loop with one pass every mDelta seconds. Each pass has three phases in fixed order:
    /// checks for raised flags, pushes for every record, then resets of raised flags. Checks come
    /// before pushes so a change reaches the UI in the same pass, and resets come last because
    /// several checks read the same flag.
    /// </summary>
    IEnumerator Run()
    {
        while (!mQuit)
        {
            yield return new WaitForSeconds(mDelta);

            try
            {
                // Without a current actor the whole pass is skipped, resets included, so raised
                // flags wait until an actor exists.
                if (PLAYER.CurrentActor != null)
                {
                    #region CheckEvent

                    #region Main

                    // Condition methods run first. They refresh the pass flags on cards, skills,
                    // pets and totems that the event methods below combine.
                    if (EventDic[EventType.Gold].Changed)
                    {
                        CheckGoldCondition();
                    }

                    if (EventDic[EventType.Card].Changed)
                    {
                        CheckCardCondition();
                    }

                    if (EventDic[EventType.Level].Changed)
                    {
                        CheckLevelCondition();
                    }

                    if (EventDic[EventType.SkillLevel].Changed)
                    {
                        CheckSkillLevelUpCondition();
                    }

                    if (EventDic[EventType.PetUpdate].Changed)
                    {
                        CheckPetUpdateCondition();
                    }

                    if (EventDic[EventType.Charge].Changed)
                    {
                        CheckChargeMaxCondition();
                    }
                    #endregion

                    #region Equip
                    // CheckEquipEvent combines flags written by the Gold, Card and Level condition
                    // methods, so any of those three flags rebuilds it.
                    if (EventDic[EventType.Gold].Changed || EventDic[EventType.Card].Changed || EventDic[EventType.Level].Changed)
                    {
                        CheckEquipEvent();
                    }
                    #endregion

                    #region Skill
                    if (EventDic[EventType.Gold].Changed || EventDic[EventType.Card].Changed || EventDic[EventType.Level].Changed || EventDic[EventType.SkillLevel].Changed)
                    {
                        CheckSkillEvent();
                    }
                    #endregion

                    #region Pet
                    if (EventDic[EventType.Gold].Changed || EventDic[EventType.Card].Changed || EventDic[EventType.Level].Changed || EventDic[EventType.PetUpdate].Changed)
                    {
                        CheckPetEvent();
                    }

                    // CheckTimerUpdate raises Time every few seconds, so the pet treasure state is
                    // re-read on that interval.
                    if (EventDic[EventType.Time].Changed)
                    {
                        CheckPetTreasure();
                    }
                    #endregion

                    #region Social
                    // Charge or Card recomputes the camp charge dots, after
                    // CheckChargeMaxCondition and CheckChargeCardCondition have already run above
                    // for the same flags.
                    if (EventDic[EventType.Charge].Changed || EventDic[EventType.Card].Changed)
                    {
                        CheckChargeEvent();
                    }

                    if (EventDic[EventType.DungeonUpdate].Changed)
                    {
                        CheckDungeonBoxEvent();
                    }

                    if (EventDic[EventType.ActivityBox].Changed)
                    {
                        CheckActivityBoxEvent();
                    }

                    if (EventDic[EventType.CampDaily].Changed)
                    {
                        CheckQuestEvent();
                    }

                    if (EventDic[EventType.Welfare7Day].Changed || EventDic[EventType.WelfareLevel].Changed
                        || EventDic[EventType.WelfareOnLine].Changed || EventDic[EventType.WelfareSign].Changed)
                    {
                        CheckWelfareEvent();
                    }

                    // Any one of the four holiday flags triggers the combined check, which then
                    // tests each flag itself.
                    if (EventDic[EventType.Christmas7Day].Changed || EventDic[EventType.ChristmasExchange].Changed || EventDic[EventType.ChristmasMount].Changed ||EventDic[EventType.HolidayLimitTimePet].Changed)
                    {
                        CheckChristmasEvent();
                    }
                    #endregion

                    if (EventDic[EventType.Friend].Changed)
                    {
                        CheckFriendEvent();
                    }

                    if (EventDic[EventType.Apply].Changed)
                    {
                        CheckApplyEvent();
                    }

                    #region IAP
                    if (EventDic[EventType.VIPChanage].Changed)
                    {
                        CheckVIPGiftObtain();
                    }

                    if (EventDic[EventType.Gift1].Changed)
                    {
                        CheckRechargeGift1();
                    }

                    if (EventDic[EventType.Gift2].Changed)
                    {
                        CheckRechargeGift2();
                    }

                    if (EventDic[EventType.Gift3].Changed)
                    {
                        CheckRechargeGift3();
                    }

                    if (EventDic[EventType.Gift4].Changed)
                    {
                        CheckRechargeGift4();
                    }

                    if (EventDic[EventType.Gift5].Changed)
                    {
                        CheckRechargeGift5();
                    }

                    if (EventDic[EventType.Gift6].Changed)
                    {
                        CheckRechargeGift6();
                    }

                    if (EventDic[EventType.Gift7].Changed)
                    {
                        CheckRechargeGift7();
                    }

                    if (EventDic[EventType.Gift8].Changed)
                    {
                        CheckRechargeGift8();
                    }

                    if (EventDic[EventType.Gift9].Changed)
                    {
                        CheckRechargeGift9();
                    }

                    if (EventDic[EventType.Gift10].Changed)
                    {
                        CheckRechargeGift10();
                    }

                    if (EventDic[EventType.Gift11].Changed)
                    {
                        CheckRechargeGift11();
                    }
                    #endregion

                    #region Stronger
                    if (EventDic[EventType.Stronger].Changed)
                    {
                        CheckStronger();
                    }
                    #endregion

                    #region Action
                    if (EventDic[EventType.Recharge].Changed)
                    {
                        CheckLucky();
                    }
                    if(EventDic[EventType.Diamond].Changed)
                    {
                        CheckDiamondLucky();
                    }
                    if(EventDic[EventType.Shop].Changed)
                    {
                        CheckShop();
                    }
                    #endregion

                    #region Mount
                    if (EventDic[EventType.Mount].Changed)
                    {
                        CheckMount();
                    }
                    #endregion

                    #region FamilyDungeon
                    if (EventDic[EventType.FamilyDungeonRefresh].Changed)
                    {
                        CheckFamilyDungeonEvent();
                    }
                    #endregion

                    #region FaceBook
                    if (EventDic[EventType.FaceBookShare].Changed)
                    {
                        CheckFaceBook();
                    }
                    #endregion

                    #endregion

                    #region ProcessEvent

                    // Every Process method runs on every pass. Each one writes only records that
                    // are not done and whose panel is visible.
                    ProcessEquipStren();
                    ProcessSkill();
                    ProcessPet();

                    ProcessCampCharge();
                    ProcessDungeonBox();
                    ProcessActivityBox();
                    ProcessQuest();
                    ProcessWelfare();
                    ProcessChristmas();

                    ProcessFriend();
                    // ProcessFamily and ProcessFamilyDungeon run after ProcessCampCharge. A
                    // pending family or family dungeon update therefore overrides the Sprite_Guild
                    // state set by the camp step in the same pass.
                    ProcessFamily();

                    ProcessVIPGiftObtain();
                    ProcessRechargeGiftObtain();

                    ProcessStronger();

                    ProcessLuckyDraw();
                    ProcessShop();
                    ProcessDiamondLuckyDraw();

                    ProcessMount();

                    ProcessFamilyDungeon();

                    ProcessFB();

                    // The portrait dot on the player info panel is the OR of all PlayerHud inputs,
                    // computed by CheckPlayerHud.
                    if (UI.IsPanelVisible<Panel_PlayerInfoSimple>())
                    {
                        if (!UIRed["PlayerHud"].Done)
                        {
                            if (CheckPlayerHud())
                            {
                                UI.GetPanel<Panel_PlayerInfoSimple>().SetPlayerEvent(true);
                            }
                            else
                            {
                                UI.GetPanel<Panel_PlayerInfoSimple>().SetPlayerEvent(false);
                            }
                            UIRed["PlayerHud"].Done = true;
                        }
                    }
                    #endregion

                    #region PostProcess
                    // Resets happen only after all checks and pushes succeed. An exception earlier
                    // in the pass leaves the flags raised, so the same checks run again on the
                    // next pass.
                    if (EventDic[EventType.Gold].Changed)
                    {
                        EventDic[EventType.Gold].Changed = false;
                    }
                    if (EventDic[EventType.Card].Changed)
                    {
                        EventDic[EventType.Card].Changed = false;
                    }
                    if (EventDic[EventType.Level].Changed)
                    {
                        EventDic[EventType.Level].Changed = false;
                    }
                    if (EventDic[EventType.PetUpdate].Changed)
                    {
                        EventDic[EventType.PetUpdate].Changed = false;
                    }
                    if (EventDic[EventType.SkillLevel].Changed)
                    {
                        EventDic[EventType.SkillLevel].Changed = false;
                    }

                    if (EventDic[EventType.Charge].Changed)
                    {
                        EventDic[EventType.Charge].Changed = false;
                    }
                    if (EventDic[EventType.DungeonUpdate].Changed)
                    {
                        EventDic[EventType.DungeonUpdate].Changed = false;
                    }
                    if (EventDic[EventType.ActivityBox].Changed)
                    {
                        EventDic[EventType.ActivityBox].Changed = false;
                    }
                    if (EventDic[EventType.CampDaily].Changed)
                    {
                        EventDic[EventType.CampDaily].Changed = false;
                    }
                    if (EventDic[EventType.Welfare7Day].Changed)
                    {
                        EventDic[EventType.Welfare7Day].Changed = false;
                    }
                    if (EventDic[EventType.WelfareLevel].Changed)
                    {
                        EventDic[EventType.WelfareLevel].Changed = false;
                    }
                    if (EventDic[EventType.WelfareOnLine].Changed)
                    {
                        EventDic[EventType.WelfareOnLine].Changed = false;
                    }
                    if (EventDic[EventType.WelfareSign].Changed)
                    {
                        EventDic[EventType.WelfareSign].Changed = false;
                    }
                    if (EventDic[EventType.Christmas7Day].Changed)
                    {
                        EventDic[EventType.Christmas7Day].Changed = false;
                    }
                    if (EventDic[EventType.ChristmasExchange].Changed)
                    {
                        EventDic[EventType.ChristmasExchange].Changed = false;
                    }
                    if (EventDic[EventType.ChristmasMount].Changed)
                    {
                        EventDic[EventType.ChristmasMount].Changed = false;
                    }
                    if (EventDic[EventType.Friend].Changed)
                    {
                        EventDic[EventType.Friend].Changed = false;
                    }
                    if (EventDic[EventType.Time].Changed)
                    {
                        EventDic[EventType.Time].Changed = false;
                    }
                    if (EventDic[EventType.Apply].Changed)
                    {
                        EventDic[EventType.Apply].Changed = false;
                    }
                    if (EventDic[EventType.VIPChanage].Changed)
                    {
                        EventDic[EventType.VIPChanage].Changed = false;
                    }
                    if (EventDic[EventType.Gift1].Changed)
                    {
                        EventDic[EventType.Gift1].Changed = false;
                    }
                    if (EventDic[EventType.Gift2].Changed)
                    {
                        EventDic[EventType.Gift2].Changed = false;
                    }
                    if (EventDic[EventType.Gift3].Changed)
                    {
                        EventDic[EventType.Gift3].Changed = false;
                    }
                    if (EventDic[EventType.Gift4].Changed)
                    {
                        EventDic[EventType.Gift4].Changed = false;
                    }
                    if (EventDic[EventType.Gift5].Changed)
                    {
                        EventDic[EventType.Gift5].Changed = false;
                    }
                    if (EventDic[EventType.Gift6].Changed)
                    {
                        EventDic[EventType.Gift6].Changed = false;
                    }
                    if (EventDic[EventType.Gift7].Changed)
                    {
                        EventDic[EventType.Gift7].Changed = false;
                    }
                    if (EventDic[EventType.Gift8].Changed)
                    {
                        EventDic[EventType.Gift8].Changed = false;
                    }
                    if (EventDic[EventType.Gift9].Changed)
                    {
                        EventDic[EventType.Gift9].Changed = false;
                    }
                    if (EventDic[EventType.Gift10].Changed)
                    {
                        EventDic[EventType.Gift10].Changed = false;
                    }
                    if (EventDic[EventType.Gift11].Changed)
                    {
                        EventDic[EventType.Gift11].Changed = false;
                    }
                    if (EventDic[EventType.Stronger].Changed)
                    {
                        EventDic[EventType.Stronger].Changed = false;
                    }
                    if (EventDic[EventType.Recharge].Changed)
                    {
                        EventDic[EventType.Recharge].Changed = false;
                    }
                    if (EventDic[EventType.Shop].Changed)
                    {
                        EventDic[EventType.Shop].Changed = false;
                    }
                    if (EventDic[EventType.Diamond].Changed)
                    {
                        EventDic[EventType.Diamond].Changed = false;
                    }
                    if (EventDic[EventType.Mount].Changed)
                    {
                        EventDic[EventType.Mount].Changed = false;
                    }
                    if (EventDic[EventType.FamilyDungeonRefresh].Changed)
                    {
                        EventDic[EventType.FamilyDungeonRefresh].Changed = false;
                    }
                    if (EventDic[EventType.FaceBookShare].Changed)
                    {
                        EventDic[EventType.FaceBookShare].Changed = false;
                    }
                    if (EventDic[EventType.HolidayLimitTimePet].Changed)
                    {
                        EventDic[EventType.HolidayLimitTimePet].Changed = false;
                    }
                    #endregion   

                    // Raising Time after the resets lets it survive to the next pass; raised
                    // before them, it would be cleared unread.
                    CheckTimerUpdate();
                }
            }
            catch (Exception e)
            {
                // Logs only the message, then the loop continues with its next wait.
                Debug.LogError(e.Message);
            }
        }
    }

    /// <summary>
    /// True when any PlayerHud input is true, false when none is.
    /// </summary>
    bool CheckPlayerHud()
    {
        bool ret = false;
        foreach (var ed in UIRed["PlayerHud"].Condition.Values)
        {
            if (ed)
            {
                ret = ed; break;
            }
        }
        return ret;
    }

    /// <summary>
    /// Compares the wall clock with the last raise. More than mTimerUpdatDelta seconds raises Time
    /// and restarts the interval. Example: a last raise at 10.0 s and a check at 13.5 s give 3.5
    /// &gt; 3, so Time is raised.
    /// </summary>
    void CheckTimerUpdate()
    {
        if ((DateTime.Now - mLastTimerUpdate).TotalSeconds > mTimerUpdatDelta)
        {
            EventDic[EventType.Time].Changed = true;
            mLastTimerUpdate = DateTime.Now;
        }
    }

    #region CheckCondtionEvent

    /// <summary>
    /// A SkillLevel raise refreshes only LevelUpMaxPass.
    /// </summary>
    void CheckSkillLevelUpCondition()
    {
        CheckSkillMaxLevelCondition();

    }

    /// <summary>
    /// A Level raise fans out to the equipment, skill and pet level checks.
    /// </summary>
    void CheckLevelCondition()
    {
        CheckEquipLevelCondition();
        CheckSkillLevelCondition();
        CheckPetLevelCondition();
    }

    /// <summary>
    /// A Card raise fans out to the equipment, skill, pet and totem material checks.
    /// </summary>
    void CheckCardCondition()
    {
        CheckEquipCardCondition();
        CheckSkillCardCondition();
        CheckPetCardCondition();
        CheckChargeCardCondition();
    }

    /// <summary>
    /// A Gold raise fans out to the equipment, skill and pet gold checks.
    /// </summary>
    void CheckGoldCondition()
    {
        CheckEquipGoldCondition();
        CheckSkillGoldCondition();
        CheckPetGoldCondition();
    }
    #endregion

    #region Mount
    /// <summary>
    /// Single Event input for the mount icon.
    /// </summary>
    public void AddMount(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Event", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// When Mount is raised, Event is true only when Util.Verification.Verify passes for the
    /// current actor and at least one of the two mount conditions holds. Done is reset on every
    /// call.
    /// </summary>
    public void CheckMount()
    {
        if (EventDic[EventType.Mount].Changed)
        {
            bool enable = Util.Verification.Verify(126, PLAYER.CurrentActor);

            if (enable)
            {
                if (PLAYER.MountCondition1() || PLAYER.MountCondition2())
                {
                    UIRed["Mount"].Condition["Event"] = true;
                }
                else
                {
                    UIRed["Mount"].Condition["Event"] = false;
                }
            }
            else
            {
                UIRed["Mount"].Condition["Event"] = false;
            }
        }

        UIRed["Mount"].Done = false;
    }

    /// <summary>
    /// Requires both the player info panel and the action bar items to be visible; otherwise Done
    /// stays false.
    /// </summary>
    void ProcessMount()
    {
        if (UI.IsPanelVisible<Panel_PlayerInfoSimple>() && Widget_Action_new.showItem && !UIRed["Mount"].Done)
        {
            var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
            if (UIRed["Mount"].Condition["Event"])
            {
                UI.GetPanel<Panel_PlayerInfoSimple>().action.SetTopItemEnable("Sprite_Mount", true);
            }
            else
            {
                UI.GetPanel<Panel_PlayerInfoSimple>().action.SetTopItemEnable("Sprite_Mount", false);
            }

            UIRed["Mount"].Done = true;
        }
    }
    #endregion

    #region Pet
    /// <summary>
    /// Top pet inputs: FreePet follows the fruit and crystal dots, PetOP the operations on equipped
    /// pets, and PetPiece PLAYER.PetPieceCall. The PetPanel record holds the same three keys.
    /// </summary>
    public void AddTopPet(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("FreePet", false);
        info.Condition.Add("PetOP", false);
        info.Condition.Add("PetPiece", false);

        UIRed.Add(info.Name, info);
    }

    public void AddFreePet(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("GoldPet", false);
        info.Condition.Add("DiamondPet", false);

        UIRed.Add(info.Name, info);
    }

    public void AddOPPet(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Fight", false);
        info.Condition.Add("Refine", false);
        info.Condition.Add("LevelUp", false);
        info.Condition.Add("RaiseStar", false);
        info.Condition.Add("Revive", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Per-slot inputs Pet1 to Pet3 for raising stars, where slot index i maps to Pet(i+1). The
    /// Revive, Refine and LevelUp records share this layout.
    /// </summary>
    public void AddRaiseStarPet(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Pet1RaiseStar", false);
        info.Condition.Add("Pet2RaiseStar", false);
        info.Condition.Add("Pet3RaiseStar", false);

        UIRed.Add(info.Name, info);
    }

    public void AddRevivePet(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Pet1Revive", false);
        info.Condition.Add("Pet2Revive", false);
        info.Condition.Add("Pet3Revive", false);

        UIRed.Add(info.Name, info);
    }

    public void AddRefinePet(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Pet1Refine", false);
        info.Condition.Add("Pet2Refine", false);
        info.Condition.Add("Pet3Refine", false);

        UIRed.Add(info.Name, info);
    }

    public void AddLevelUpPet(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Pet1LevelUp", false);
        info.Condition.Add("Pet2LevelUp", false);
        info.Condition.Add("Pet3LevelUp", false);

        UIRed.Add(info.Name, info);
    }

    public void AddPiecePet(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Call", false);

        UIRed.Add(info.Name, info);
    }

    public void AddPet(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Upgrade", false);
        info.Condition.Add("Levelup", false);
        info.Condition.Add("RaiseStar", false);
        info.Condition.Add("Revive", false);
        info.Condition.Add("Fight", false);

        UIRed.Add(info.Name, info);
    }

    public void AddPetPanel(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("FreePet", false);
        info.Condition.Add("PetOP", false);
        info.Condition.Add("PetPiece", false);

        UIRed.Add(info.Name, info);
    }

    public void AddPetPiece(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Enough", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Part of the Gold pass. RefinePetGoldEnough compares gold with LowestPetQualityCost. Then,
    /// for each equipped pet, element 0 of the raise star cost and of the hatch cost is compared
    /// with gold; the hatch result is stored as RevivieGoldPass.
    /// </summary>
    void CheckPetGoldCondition()
    {
        if (PLAYER.Currrencise[CurrenciesType.GOLD] >= PLAYER.LowestPetQualityCost)
        {
            PLAYER.RefinePetGoldEnough = true;
        }
        else
        {
            PLAYER.RefinePetGoldEnough = false;
        }

        for (int i = 0; i < PLAYER.EquipPetList.Count; i++)
        {
            PetInfoNew info = PLAYER.EquipPetList[i];

            // Raise Star         
            var rsCost = info.GetRaiseStarCost();
            if (PLAYER.Currrencise[CurrenciesType.GOLD] >= rsCost[0].Count)
            {
                info.RaiseStarGoldPass = true;
            }
            else
            {
                info.RaiseStarGoldPass = false;
            }

            // Hatch
            rsCost = info.GetHatchCost();
            if (PLAYER.Currrencise[CurrenciesType.GOLD] >= rsCost[0].Count)
            {
                info.RevivieGoldPass = true;
            }
            else
            {
                info.RevivieGoldPass = false;
            }
        }
    }

    /// <summary>
    /// LevelUpLevelPass is true while the pet's level is strictly below the player's. Example:
    /// player 40 and pet 40 give false.
    /// </summary>
    void CheckPetLevelCondition()
    {
        for (int i = 0; i < PLAYER.EquipPetList.Count; i++)
        {
            PetInfoNew info = PLAYER.EquipPetList[i];
            if (PLAYER.CurrentActorInfo.level > info.Level)
            {
                info.LevelUpLevelPass = true;
            }
            else
            {
                info.LevelUpLevelPass = false;
            }
        }
    }

    /// <summary>
    /// Part of the Card pass. For raising stars and hatching, element 1 of each cost list names the
    /// material card and its needed count, and a missing card fails the check.
    /// </summary>
    void CheckPetCardCondition()
    {
        for (int i = 0; i < PLAYER.EquipPetList.Count; i++)
        {
            PetInfoNew info = PLAYER.EquipPetList[i];
            // level Up         
            if (info.IsEquip)
            {
                // Level-up materials pass when the PetEXP of all PetExtCard entries adds up to
                // LevelEXPNeed. Example: a need of 500 against cards worth 200 and 350 sums to
                // 550, so the flag is true. The sum is recomputed for each pet, and unequipped
                // pets always fail.
                int totalExp = info.LevelEXPNeed;
                int haveExp = 0;
                foreach (var pair in PLAYER.PetExtCard)
                {
                    haveExp += pair.Value.Info.GetInt("PetEXP");
                }
                info.LevelUpMatPass = haveExp >= totalExp;
            }
            else
            {
                info.LevelUpMatPass = false;
            }

            var rsCost = info.GetRaiseStarCost();
            var card = PLAYER.GetCardByID(rsCost[1].Id);
            if (card != null && card.CurrentCount >= rsCost[1].Count)
            {
                info.RaiseStarMatPass = true;
            }
            else
            {
                info.RaiseStarMatPass = false;
            }

            rsCost = info.GetHatchCost();
            card = PLAYER.GetCardByID(rsCost[1].Id);
            if (card != null && card.CurrentCount >= rsCost[1].Count)
            {
                info.ReviveMatPass = true;
            }
            else
            {
                info.ReviveMatPass = false;
            }
        }
    }

    /// <summary>
    /// Runs on PetUpdate, once per equipped pet. Upgrading passes until final quality. Level-up
    /// passes while the pet is below the player's level. The upgrade pet flag is false only when
    /// LowestPetQualityCost equals int.MaxValue. At final star, revive opens and raising stars
    /// closes.
    /// </summary>
    void CheckPetUpdateCondition()
    {
        int unEquipPetNum = 0;
        for (int i = 0; i < PLAYER.EquipPetList.Count; i++)
        {
            PetInfoNew info = PLAYER.EquipPetList[i];

            if (info.IsFinalQuality)
            {
                info.UpgradeMaxQualityPass = false;
            }
            else
            {
                info.UpgradeMaxQualityPass = true;
            }

            if (info.Level < PLAYER.CurrentActorInfo.level)
            {
                info.LevelUpLevelPass = true;
            }
            else
            {
                info.LevelUpLevelPass = false;
            }

            if (PLAYER.LowestPetQualityCost == int.MaxValue)
            {
                info.UpgradeEnoughPetPass = false;
            }
            else
            {
                info.UpgradeEnoughPetPass = true;
            }

            if (PLAYER.CurrentActorInfo.level > info.Level)
            {
                info.LevelUpLevelPass = true;
            }
            else
            {
                info.LevelUpLevelPass = false;
            }
            if (info.IsFinalStar)
            {
                info.ReviveStarMaxPass = true;
                info.RaiseStarStarMaxPass = false;
            }
            else
            {
                info.ReviveStarMaxPass = false;
                info.RaiseStarStarMaxPass = true;
            }

            // Counts the pets processed, and the loop below clears slots from that count up to 3.
            // Example: with one pet, the Pet2 and Pet3 inputs of all four per-slot records are
            // cleared.
            unEquipPetNum++;
        }

        for (; unEquipPetNum < 3; unEquipPetNum++)
        {
            UpdatePetRaiseStar(unEquipPetNum + 1, false);
            UpdatePetRevive(unEquipPetNum + 1, false);
            UpdatePetRefine(unEquipPetNum + 1, false);
            UpdatePetLevelUp(unEquipPetNum + 1, false);
        }
    }

    /// <summary>
    /// Writes through the indexer, so an index above 3 adds a new key instead of throwing.
    /// </summary>
    void UpdatePetRaiseStar(int index, bool enable)
    {
        UIRed["PetRaiseStar"].Condition["Pet" + index + "RaiseStar"] = enable;
    }

    void UpdatePetRevive(int index, bool enable)
    {
        UIRed["PetRevive"].Condition["Pet" + index + "Revive"] = enable;
    }

    void UpdatePetRefine(int index, bool enable)
    {
        UIRed["PetRefine"].Condition["Pet" + index + "Refine"] = enable;
    }

    void UpdatePetLevelUp(int index, bool enable)
    {
        UIRed["PetLevelUp"].Condition["Pet" + index + "LevelUp"] = enable;
    }

    #region CheckEvent
    /// <summary>
    /// Copies each equipped pet's four pass properties into the per-slot records, rebuilds PetOP
    /// and PetPiece, then derives the hud Pet input from TopPet. The fruit and crystal dots force
    /// the hud input on even when every TopPet input is false.
    /// </summary>
    void CheckPetEvent()
    {
        int i = 0;
        for (; i < PLAYER.EquipPetList.Count; i++)
        {
            PetInfoNew pet = PLAYER.EquipPetList[i];

            if (pet.RaiseStarPass)
            {
                UpdatePetRaiseStar(i + 1, true);
            }
            else
            {
                UpdatePetRaiseStar(i + 1, false);
            }

            if (pet.RevivePass)
            {
                UpdatePetRevive(i + 1, true);
            }
            else
            {
                UpdatePetRevive(i + 1, false);
            }

            if (pet.RefinePass)
            {
                UpdatePetRefine(i + 1, true);
            }
            else
            {
                UpdatePetRefine(i + 1, false);
            }

            if (pet.LevelUpPass)
            {
                UpdatePetLevelUp(i + 1, true);
            }
            else
            {
                UpdatePetLevelUp(i + 1, false);
            }
        }

        UpdateOPEvent();

        UpdatePieceCallEvent();

        // TopPet FreePet is written only by CheckPetTreasure, so here it carries over from the
        // last Time pass.
        bool enable = false;
        foreach (var ed in UIRed["TopPet"].Condition.Values)
        {
            if (ed)
            {
                enable = true;
                break;
            }
        }

        if (enable)
        {
            UIRed["PlayerHud"].Condition["Pet"] = true;
        }
        else
        {
            UIRed["PlayerHud"].Condition["Pet"] = false;
        }

        // Applied after the TopPet scan, so these two dots can only turn the hud input on, never
        // off.
        if (PLAYER.FruitRedDot || PLAYER.CrystalRedDot)
        {
            UIRed["PlayerHud"].Condition["Pet"] = true;
        }

        UIRed["PlayerHud"].Done = false;
        UIRed["TopPet"].Done = false;
        UIRed["PetPanel"].Done = false;

        UIRed["PetRaiseStar"].Done = false;
        UIRed["PetRevive"].Done = false;
        UIRed["PetRefine"].Done = false;
        UIRed["PetLevelUp"].Done = false;
    }

    /// <summary>
    /// Runs on each Time raise. FreePet on TopPet and PetPanel follows PLAYER.FruitRedDot or
    /// CrystalRedDot, then the hud Pet input is recomputed from all TopPet inputs.
    /// </summary>
    void CheckPetTreasure()
    {
        if (PLAYER.FruitRedDot || PLAYER.CrystalRedDot)
        {
            UIRed["TopPet"].Condition["FreePet"] = true;
            UIRed["PetPanel"].Condition["FreePet"] = true;
        }
        else
        {
            UIRed["TopPet"].Condition["FreePet"] = false;
            UIRed["PetPanel"].Condition["FreePet"] = false;
        }

        var enable = false;
        foreach (var ed in UIRed["TopPet"].Condition.Values)
        {
            if (ed)
            {
                enable = true;
                break;
            }
        }

        if (enable)
        {
            UIRed["PlayerHud"].Condition["Pet"] = true;
        }
        else
        {
            UIRed["PlayerHud"].Condition["Pet"] = false;
        }

        // Resetting PlayerHud here refreshes the portrait dot on every Time raise, which also
        // picks up hud inputs changed by checks that do not reset it.
        UIRed["PlayerHud"].Done = false;
        UIRed["TopPet"].Done = false;
        UIRed["PetPanel"].Done = false;
    }

    void UpdatePieceCallEvent()
    {
        if (PLAYER.PetPieceCall)
        {
            UIRed["TopPet"].Condition["PetPiece"] = true;
            UIRed["PetPanel"].Condition["PetPiece"] = true;
        }
        else
        {
            UIRed["TopPet"].Condition["PetPiece"] = false;
            UIRed["PetPanel"].Condition["PetPiece"] = false;
        }
    }

    /// <summary>
    /// PetOP ends as FightSpace OR any slot input of the four per-slot pet records. Each later
    /// block runs only while PetOP is still false. As a side effect, PLAYER.FightSpace is
    /// overwritten from FightPetRedDot.
    /// </summary>
    void UpdateOPEvent()
    {
        UIRed["TopPet"].Condition["PetOP"] = false;
        UIRed["PetPanel"].Condition["PetOP"] = false;

        PLAYER.FightSpace = PLAYER.FightPetRedDot;
        if (PLAYER.FightSpace)
        {
            UIRed["TopPet"].Condition["PetOP"] = true;
            UIRed["PetPanel"].Condition["PetOP"] = true;
        }


        if (!UIRed["TopPet"].Condition["PetOP"])
        {
            bool enable = false;
            foreach (var ed in UIRed["PetRaiseStar"].Condition.Values)
            {
                if (ed)
                {
                    enable = ed; break;
                }
            }
            if (enable)
            {
                UIRed["TopPet"].Condition["PetOP"] = true;
                UIRed["PetPanel"].Condition["PetOP"] = true;
            }
        }

        if (!UIRed["TopPet"].Condition["PetOP"])
        {
            bool enable = false;
            foreach (var ed in UIRed["PetRevive"].Condition.Values)
            {
                if (ed)
                {
                    enable = ed; break;
                }
            }
            if (enable)
            {
                UIRed["TopPet"].Condition["PetOP"] = true;
                UIRed["PetPanel"].Condition["PetOP"] = true;
            }
        }

        if (!UIRed["TopPet"].Condition["PetOP"])
        {
            bool enable = false;
            foreach (var ed in UIRed["PetRefine"].Condition.Values)
            {
                if (ed)
                {
                    enable = ed; break;
                }
            }
            if (enable)
            {
                UIRed["TopPet"].Condition["PetOP"] = true;
                UIRed["PetPanel"].Condition["PetOP"] = true;
            }
        }

        if (!UIRed["TopPet"].Condition["PetOP"])
        {
            bool enable = false;
            foreach (var ed in UIRed["PetLevelUp"].Condition.Values)
            {
                if (ed)
                {
                    enable = ed; break;
                }
            }
            if (enable)
            {
                UIRed["TopPet"].Condition["PetOP"] = true;
                UIRed["PetPanel"].Condition["PetOP"] = true;
            }
        }
    }
    #endregion

    #region ProcessEvent
    /// <summary>
    /// Top pet icon: lit by any TopPet input, or directly by the fruit and crystal dots. Panel_Pet:
    /// three tab dots from PetPanel. Panel_PetDetail: one refresh per operation for the shown pet,
    /// only when that pet is equipped.
    /// </summary>
    void ProcessPet()
    {
        if (Widget_Action_new.showItem)
        {
            if (!UIRed["TopPet"].Done)
            {
                bool enable = false;
                foreach (var ed in UIRed["TopPet"].Condition.Values)
                {
                    if (ed)
                    {
                        enable = true;
                        break;
                    }
                }
                if (!enable)
                {
                    if (PLAYER.FruitRedDot || PLAYER.CrystalRedDot)
                    {
                        enable = true;
                    }
                }
                if (enable)
                {
                    UI.GetPanel<Panel_PlayerInfoSimple>().action.SetTopItemEnable("Sprite_Pet", true);
                }
                else
                {
                    UI.GetPanel<Panel_PlayerInfoSimple>().action.SetTopItemEnable("Sprite_Pet", false);
                }

                UIRed["TopPet"].Done = true;
            }
        }

        if (UI.IsPanelVisible<Panel_Pet>())
        {
            if (!UIRed["PetPanel"].Done)
            {
                Panel_Pet panelCamp = UI.GetPanel<Panel_Pet>();
                if (UIRed["PetPanel"].Condition["PetOP"])
                {
                    panelCamp.UpdateRedDot("OP", true);
                }
                else
                {
                    panelCamp.UpdateRedDot("OP", false);
                }

                if (UIRed["PetPanel"].Condition["PetPiece"])
                {
                    panelCamp.UpdateRedDot("PetPiece", true);
                }
                else
                {
                    panelCamp.UpdateRedDot("PetPiece", false);
                }

                if (UIRed["PetPanel"].Condition["FreePet"])
                {
                    panelCamp.UpdateRedDot("FreePet", true);
                }
                else
                {
                    panelCamp.UpdateRedDot("FreePet", false);
                }
                UIRed["PetPanel"].Done = true;
            }
        }

        // While the detail panel is visible, all four records are marked done even when the shown
        // pet is not equipped and nothing was refreshed. A later change marks them pending again.
        if (!UIRed["PetRaiseStar"].Done || !UIRed["PetRevive"].Done || !UIRed["PetRefine"].Done || !UIRed["PetLevelUp"].Done)
        {
            if (UI.IsPanelVisible<Panel_PetDetail>())
            {
                Panel_PetDetail panelPet = UI.GetPanel<Panel_PetDetail>();

                if (panelPet.Info.IsEquip)
                {
                    if (!UIRed["PetRaiseStar"].Done)
                    {
                        panelPet.UpdateRaiseStarRedNew();
                    }
                    if (!UIRed["PetRevive"].Done)
                    {
                        panelPet.UpdateReviveRedNew();
                    }
                    if (!UIRed["PetRefine"].Done)
                    {
                        panelPet.UpdateRefineRedNew();
                    }
                    if (!UIRed["PetLevelUp"].Done)
                    {
                        panelPet.UpdateLevelUpRedNew();
                    }
                }

                UIRed["PetRaiseStar"].Done = true;
                UIRed["PetRevive"].Done = true;
                UIRed["PetRefine"].Done = true;
                UIRed["PetLevelUp"].Done = true;
            }
        }
    }
    #endregion

    #endregion
    #region VIP
    /// <summary>
    /// VIP and VIPPanel share one VIP input from VIPManager.Inst.VIPGiftObtainEvent().
    /// </summary>
    public void AddVIP(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("VIP", false);
        UIRed.Add(info.Name, info);
    }

    public void AddVIPPanel(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("VIP", false);
        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Gift1 to Gift11 mirror the Obtain inputs of RechargeGift1 to RechargeGift11, and the menu
    /// recharge sprite lights when any of them is true.
    /// </summary>
    public void AddRechargeTitle(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Gift1", false);
        info.Condition.Add("Gift2", false);
        info.Condition.Add("Gift3", false);
        info.Condition.Add("Gift4", false);
        info.Condition.Add("Gift5", false);
        info.Condition.Add("Gift6", false);
        info.Condition.Add("Gift7", false);
        info.Condition.Add("Gift8", false);
        info.Condition.Add("Gift9", false);
        info.Condition.Add("Gift10", false);
        info.Condition.Add("Gift11", false);
        UIRed.Add(info.Name, info);
    }

    public void AddRechargeGift(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Obtain", false);
        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// All eleven gift checks follow this pattern. Each fetches the pack by name and casts it to
    /// its GiftPack type. It lights both the title input and the gift's Obtain input when the pack
    /// has Event and IsOpen. A pack of another type makes the cast throw, and Run's catch logs it.
    /// </summary>
    public void CheckRechargeGift1()
    {
        GiftPack1 gift = (GiftPack1)GiftPackManager.GetGiftByName("FirReward");

        if (gift.Event && gift.IsOpen)
        {
            UIRed["RechargeTitle"].Condition["Gift1"] = true;
            UIRed["RechargeGift1"].Condition["Obtain"] = true;
        }
        else
        {
            UIRed["RechargeTitle"].Condition["Gift1"] = false;
            UIRed["RechargeGift1"].Condition["Obtain"] = false;
        }

        UIRed["RechargeTitle"].Done = false;
        UIRed["RechargeGift1"].Done = false;
    }

    public void CheckRechargeGift2()
    {
        GiftPack2 gift = (GiftPack2)GiftPackManager.GetGiftByName("GrowthFund");

        if (gift.Event && gift.IsOpen)
        {
            UIRed["RechargeTitle"].Condition["Gift2"] = true;
            UIRed["RechargeGift2"].Condition["Obtain"] = true;
        }
        else
        {
            UIRed["RechargeTitle"].Condition["Gift2"] = false;
            UIRed["RechargeGift2"].Condition["Obtain"] = false;
        }

        UIRed["RechargeTitle"].Done = false;
        UIRed["RechargeGift2"].Done = false;
    }

    public void CheckRechargeGift3()
    {
        GiftPack3 gift = (GiftPack3)GiftPackManager.GetGiftByName("SantoFund");

        if (gift.Event && gift.IsOpen)
        {
            UIRed["RechargeTitle"].Condition["Gift3"] = true;
            UIRed["RechargeGift3"].Condition["Obtain"] = true;
        }
        else
        {
            UIRed["RechargeTitle"].Condition["Gift3"] = false;
            UIRed["RechargeGift3"].Condition["Obtain"] = false;
        }

        UIRed["RechargeTitle"].Done = false;
        UIRed["RechargeGift3"].Done = false;
    }

    public void CheckRechargeGift4()
    {
        GiftPack4 gift = (GiftPack4)GiftPackManager.GetGiftByName("AccumulateReward");

        if (gift.Event && gift.IsOpen)
        {
            UIRed["RechargeTitle"].Condition["Gift4"] = true;
            UIRed["RechargeGift4"].Condition["Obtain"] = true;
        }
        else
        {
            UIRed["RechargeTitle"].Condition["Gift4"] = false;
            UIRed["RechargeGift4"].Condition["Obtain"] = false;
        }

        UIRed["RechargeTitle"].Done = false;
        UIRed["RechargeGift4"].Done = false;
    }

    public void CheckRechargeGift5()
    {
        GiftPack5 gift = (GiftPack5)GiftPackManager.GetGiftByName("DailyReward");

        if (gift.Event && gift.IsOpen)
        {
            UIRed["RechargeTitle"].Condition["Gift5"] = true;
            UIRed["RechargeGift5"].Condition["Obtain"] = true;
        }
        else
        {
            UIRed["RechargeTitle"].Condition["Gift5"] = false;
            UIRed["RechargeGift5"].Condition["Obtain"] = false;
        }

        UIRed["RechargeTitle"].Done = false;
        UIRed["RechargeGift5"].Done = false;
    }

    public void CheckRechargeGift6()
    {
        GiftPack6 gift = (GiftPack6)GiftPackManager.GetGiftByName("DailyCost");

        if (gift.Event && gift.IsOpen)
        {
            UIRed["RechargeTitle"].Condition["Gift6"] = true;
            UIRed["RechargeGift6"].Condition["Obtain"] = true;
        }
        else
        {
            UIRed["RechargeTitle"].Condition["Gift6"] = false;
            UIRed["RechargeGift6"].Condition["Obtain"] = false;
        }

        UIRed["RechargeTitle"].Done = false;
        UIRed["RechargeGift6"].Done = false;
    }

    public void CheckRechargeGift7()
    {
        GiftPack7 gift = (GiftPack7)GiftPackManager.GetGiftByName("Permanent");

        if (gift.Event && gift.IsOpen)
        {
            UIRed["RechargeTitle"].Condition["Gift7"] = true;
            UIRed["RechargeGift7"].Condition["Obtain"] = true;
        }
        else
        {
            UIRed["RechargeTitle"].Condition["Gift7"] = false;
            UIRed["RechargeGift7"].Condition["Obtain"] = false;
        }

        UIRed["RechargeTitle"].Done = false;
        UIRed["RechargeGift7"].Done = false;
    }

    public void CheckRechargeGift8()
    {
        GiftPack8 gift = (GiftPack8)GiftPackManager.GetGiftByName("DailyCostDiamond");

        if (gift.Event && gift.IsOpen)
        {
            UIRed["RechargeTitle"].Condition["Gift8"] = true;
            UIRed["RechargeGift8"].Condition["Obtain"] = true;
        }
        else
        {
            UIRed["RechargeTitle"].Condition["Gift8"] = false;
            UIRed["RechargeGift8"].Condition["Obtain"] = false;
        }

        UIRed["RechargeTitle"].Done = false;
        UIRed["RechargeGift8"].Done = false;
    }

    public void CheckRechargeGift9()
    {
        GiftPack9 gift = (GiftPack9)GiftPackManager.GetGiftByName("AccumulateDiamond");

        if (gift.Event && gift.IsOpen)
        {
            UIRed["RechargeTitle"].Condition["Gift9"] = true;
            UIRed["RechargeGift9"].Condition["Obtain"] = true;
        }
        else
        {
            UIRed["RechargeTitle"].Condition["Gift9"] = false;
            UIRed["RechargeGift9"].Condition["Obtain"] = false;
        }

        UIRed["RechargeTitle"].Done = false;
        UIRed["RechargeGift9"].Done = false;
    }

    public void CheckRechargeGift10()
    {
        GiftPack10 gift = (GiftPack10)GiftPackManager.GetGiftByName("Privilege");

        if (gift.Event && gift.IsOpen)
        {
            UIRed["RechargeTitle"].Condition["Gift10"] = true;
            UIRed["RechargeGift10"].Condition["Obtain"] = true;
        }
        else
        {
            UIRed["RechargeTitle"].Condition["Gift10"] = false;
            UIRed["RechargeGift10"].Condition["Obtain"] = false;
        }

        UIRed["RechargeTitle"].Done = false;
        UIRed["RechargeGift10"].Done = false;
    }

    public void CheckRechargeGift11()
    {
        GiftPack11 gift = (GiftPack11)GiftPackManager.GetGiftByName("Continous");

        if (gift.Event && gift.IsOpen)
        {
            UIRed["RechargeTitle"].Condition["Gift11"] = true;
            UIRed["RechargeGift11"].Condition["Obtain"] = true;
        }
        else
        {
            UIRed["RechargeTitle"].Condition["Gift11"] = false;
            UIRed["RechargeGift11"].Condition["Obtain"] = false;
        }

        UIRed["RechargeTitle"].Done = false;
        UIRed["RechargeGift11"].Done = false;
    }

    /// <summary>
    /// Runs on VIPChanage. Both records follow VIPGiftObtainEvent and are marked not done.
    /// </summary>
    public void CheckVIPGiftObtain()
    {
        if (VIPManager.Inst.VIPGiftObtainEvent())
        {
            UIRed["VIPPanel"].Condition["VIP"] = true;
            UIRed["VIP"].Condition["VIP"] = true;
        }
        else
        {
            UIRed["VIPPanel"].Condition["VIP"] = false;
            UIRed["VIP"].Condition["VIP"] = false;
        }

        UIRed["VIPPanel"].Done = false;
        UIRed["VIP"].Done = false;
    }

    /// <summary>
    /// The title sprite needs the function menu visible. The eleven gift markers go to
    /// Panel_WelfareActivity, each under its own Done flag, and SetEvent receives the one-based
    /// gift number.
    /// </summary>
    void ProcessRechargeGiftObtain()
    {
        if (UI.IsPanelVisible<Panel_PlayerInfoSimple>())
        {
            if (!UIRed["RechargeTitle"].Done)
            {
                var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
                if (panel.function.IsMenuVisible())
                {
                    bool enable = false;
                    foreach (var val in UIRed["RechargeTitle"].Condition.Values)
                    {
                        if (val)
                        {
                            enable = true;
                            break;
                        }
                    }

                    if (enable)
                    {
                        panel.function.SetItemRed("Money/Sprite_Recharge", true);
                    }
                    else
                    {
                        panel.function.SetItemRed("Money/Sprite_Recharge", false);
                    }
                    UIRed["RechargeTitle"].Done = true;
                }
            }
        }

        for (int i = 1; i <= 11; i++)
        {
            if (UI.IsPanelVisible<Panel_WelfareActivity>())
            {
                if (!UIRed["RechargeGift" + i].Done)
                {
                    Panel_WelfareActivity panel = UI.GetPanel<Panel_WelfareActivity>();
                    if (UIRed["RechargeGift" + i].Condition["Obtain"])
                    {
                        panel.SetEvent(i, true);
                    }
                    else
                    {
                        panel.SetEvent(i, false);
                    }

                    UIRed["RechargeGift" + i].Done = true;
                }
            }
        }
    }

    /// <summary>
    /// The Panel_VIP branch only marks VIPPanel done; no widget on that panel is written.
    /// </summary>
    void ProcessVIPGiftObtain()
    {
        if (UI.IsPanelVisible<Panel_PlayerInfoSimple>())
        {
            if (!UIRed["VIP"].Done)
            {
                var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
                if (panel.function.IsMenuVisible())
                {
                    if (UIRed["VIP"].Condition["VIP"])
                    {
                        panel.function.SetItemRed("Money/Sprite_VIP", true);
                    }
                    else
                    {
                        panel.function.SetItemRed("Money/Sprite_VIP", false);
                    }
                    UIRed["VIP"].Done = true;
                }
            }
        }

        if (UI.IsPanelVisible<Panel_VIP>())
        {
            if (!UIRed["VIPPanel"].Done)
            {
                UIRed["VIPPanel"].Done = true;
            }
        }
    }
    #endregion
    #region Shop
    /// <summary>
    /// Shop and ShopTab each hold one Event input.
    /// </summary>
    public void AddShop(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Event", false);

        UIRed.Add(info.Name, info);
    }

    public void AddShopTab(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Event", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// When Shop is raised, Shop Event starts false and lights if any time-limited good ends later
    /// than the synced time; ShopTab Event is lit with it.
    /// </summary>
    public void CheckShop()
    {
        if (EventDic[EventType.Shop].Changed)
        {
            UIRed["Shop"].Condition["Event"] = false;
            for (int i = 0; i < Shop.timeLimitGoods.Count; i++)
            {
                // Each entry is split on '-'. The first piece is parsed with int.Parse, and the
                // second, when not empty, with DateTime.Parse. Either parse throws on text it
                // cannot read, and an entry without '-' has no second piece, so strs[1] throws;
                // each case ends the pass through Run's catch.
                string[] strs = Shop.timeLimitGoods[i].Split('-');
                int id = int.Parse(strs[0]);
                string str = strs[1];

                if (!string.IsNullOrEmpty(str))
                {
                    DateTime time = DateTime.Parse(str);
                    DateTime now = Singleton<RefreshTimer>.inst.GetSyncTime();

                    // Compared with RefreshTimer's synced time rather than the device clock.
                    if (now < time)
                    {
                        UIRed["Shop"].Condition["Event"] = true;
                        UIRed["ShopTab"].Condition["Event"] = true;
                    }
                }
            }
        }

        UIRed["Shop"].Done = false;
        UIRed["ShopTab"].Done = false;
    }

    /// <summary>
    /// Writes only the grid/Sprite_Shop menu item, once the function menu is visible.
    /// </summary>
    void ProcessShop()
    {
        if (UI.IsPanelVisible<Panel_PlayerInfoSimple>())
        {
            if (!UIRed["Shop"].Done)
            {
                var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
                if (panel.function.IsMenuVisible())
                {
                    if (UIRed["Shop"].Condition["Event"])
                    {
                        panel.function.SetItemRed("grid/Sprite_Shop", true);
                    }
                    else
                    {
                        panel.function.SetItemRed("grid/Sprite_Shop", false);
                    }
                    UIRed["Shop"].Done = true;
                }
            }
        }
    }
    #endregion
    #region Skill

    /// <summary>
    /// TopSkill has one Skill input: the OR of the per-slot Skill record, which is also copied into
    /// PlayerHud Skill.
    /// </summary>
    public void AddTopSkill(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Skill", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Skill1 to Skill5 are registered here. CheckSkillEvent also writes Skill6 for slot index 5,
    /// and the indexer adds that key on first write, so the record holds six inputs after the first
    /// skill pass.
    /// </summary>
    public void AddSkill(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Skill1", false);
        info.Condition.Add("Skill2", false);
        info.Condition.Add("Skill3", false);
        info.Condition.Add("Skill4", false);
        info.Condition.Add("Skill5", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Covers six basic skill slots, 0 to 5; missing or locked slots are skipped. Gold passes when
    /// JudgeSkillUpgradeMoney allows the current level.
    /// </summary>
    void CheckSkillGoldCondition()
    {
        for (int i = 0; i < 6; i++)
        {
            var info = PLAYER.GetBasicSkillInfoBySlot(i);
            if (info != null && !info.IsLocked)
            {
                bool enable = PLAYER.JudgeSkillUpgradeMoney(PLAYER.CurrentActorInfo.currencies[CurrenciesType.GOLD], info.Level);
                if (enable)
                {
                    info.LevelUpGoldPass = true;
                }
                else
                {
                    info.LevelUpGoldPass = false;
                }

                // A skill at MaxLevel never fails on gold, so the gold check alone cannot block
                // it; LevelUpMaxPass and UpgradePass decide instead.
                if (info.Level == info.MaxLevel)
                {
                    info.LevelUpGoldPass = true;
                }

                enable = PLAYER.JudgeSkillUpgradeLevel(PLAYER.CurrentActorInfo.level, info.Level);
                if (enable)
                {
                    info.LevelUpLevelPass = true;
                }
                else
                {
                    info.LevelUpLevelPass = false;
                }
            }
        }
    }

    /// <summary>
    /// LevelUpMaxPass needs the skill level at most MaxLevel and strictly below the player's level.
    /// Example: player 25 and skill 25 give false.
    /// </summary>
    void CheckSkillLevelCondition()
    {
        for (int i = 0; i < 6; i++)
        {
            var info = PLAYER.GetBasicSkillInfoBySlot(i);
            if (info != null && !info.IsLocked)
            {
                bool enable = PLAYER.JudgeSkillUpgradeLevel(PLAYER.CurrentActorInfo.level, info.Level);
                if (enable)
                {
                    info.LevelUpLevelPass = true;
                }
                else
                {
                    info.LevelUpLevelPass = false;
                }

                if (info.Level <= info.MaxLevel && info.Level < PLAYER.CurrentActorInfo.level)
                {
                    info.LevelUpMaxPass = true;
                }
                else
                {
                    info.LevelUpMaxPass = false;
                }
            }
        }
    }

    /// <summary>
    /// Below MaxLevel, UpgradePass is true. At MaxLevel it needs at least UpgradeNeedNum of the
    /// UpgradeItemID card, and a missing card fails.
    /// </summary>
    void CheckSkillCardCondition()
    {
        for (int i = 0; i < 6; i++)
        {
            var info = PLAYER.GetBasicSkillInfoBySlot(i);
            if (info != null && !info.IsLocked)
            {
                if (info.Level < info.MaxLevel)
                {
                    info.UpgradePass = true;
                }
                else
                {
                    var card = PLAYER.GetCardByID(info.UpgradeItemID);
                    if (card == null || card.pileNum < info.UpgradeNeedNum)
                    {
                        info.UpgradePass = false;
                    }
                    else
                    {
                        info.UpgradePass = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same LevelUpMaxPass rule as CheckSkillLevelCondition, run on SkillLevel raises.
    /// </summary>
    void CheckSkillMaxLevelCondition()
    {
        for (int i = 0; i < 6; i++)
        {
            var info = PLAYER.GetBasicSkillInfoBySlot(i);
            if (info != null && !info.IsLocked)
            {
                if (info.Level <= info.MaxLevel && info.Level < PLAYER.CurrentActorInfo.level)
                {
                    info.LevelUpMaxPass = true;
                }
                else
                {
                    info.LevelUpMaxPass = false;
                }
            }
        }
    }

    void AddSkillEvent(int index)
    {
        UIRed["Skill"].Condition["Skill" + index] = true;
    }

    void ReduceSkillEvent(int index)
    {
        UIRed["Skill"].Condition["Skill" + index] = false;
    }

    /// <summary>
    /// Sets TopSkill Skill and PlayerHud Skill to the OR of all per-slot skill inputs.
    /// </summary>
    void UpdateTopSkill()
    {
        bool enable = false;
        foreach (var ed in UIRed["Skill"].Condition.Values)
        {
            if (ed)
            {
                enable = true;
                break;
            }
        }

        if (enable)
        {
            UIRed["TopSkill"].Condition["Skill"] = true;
            UIRed["PlayerHud"].Condition["Skill"] = true;
        }
        else
        {
            UIRed["TopSkill"].Condition["Skill"] = false;
            UIRed["PlayerHud"].Condition["Skill"] = false;
        }
    }

    /// <summary>
    /// A slot lights only when all four pass flags are true, and missing slots are cleared. Locked
    /// slots are not filtered here, so they use whatever flags they already hold.
    /// </summary>
    void CheckSkillEvent()
    {
        for (int i = 0; i < 6; i++)
        {
            var info = PLAYER.GetBasicSkillInfoBySlot(i);
            if (info != null)
            {
                if (info.LevelUpGoldPass && info.LevelUpLevelPass && info.LevelUpMaxPass
                    && info.UpgradePass)
                {
                    AddSkillEvent(i + 1);
                }
                else
                {
                    ReduceSkillEvent(i + 1);
                }
            }
            else
            {
                ReduceSkillEvent(i + 1);
            }
        }

        UpdateTopSkill();

        UIRed["Skill"].Done = false;
        UIRed["TopSkill"].Done = false;
        UIRed["PlayerHud"].Done = false;
    }

    /// <summary>
    /// The Panel_RoleInfo skill dot follows the Skill record, and the Sprite_Char action icon
    /// follows TopSkill.
    /// </summary>
    void ProcessSkill()
    {
        if (UI.IsPanelVisible<Panel_RoleInfo>())
        {
            if (!UIRed["Skill"].Done)
            {
                Panel_RoleInfo panel = UI.GetPanel<Panel_RoleInfo>();

                bool enable = false;
                foreach (var ed in UIRed["Skill"].Condition.Values)
                {
                    if (ed)
                    {
                        enable = ed; break;
                    }
                }
                if (enable)
                {
                    panel.SetSkillRedDot(true);
                }
                else
                {
                    panel.SetSkillRedDot(false);
                }

                UIRed["Skill"].Done = true;
            }
        }

        if (Widget_Action_new.showItem)
        {
            if (!UIRed["TopSkill"].Done)
            {
                bool enable = false;
                foreach (var ed in UIRed["TopSkill"].Condition.Values)
                {
                    if (ed)
                    {
                        enable = true;
                        break;
                    }
                }

                if (enable)
                {
                    UI.GetPanel<Panel_PlayerInfoSimple>().action.SetTopItemEnable("Sprite_Char", true);
                }
                else
                {
                    UI.GetPanel<Panel_PlayerInfoSimple>().action.SetTopItemEnable("Sprite_Char", false);
                }

                UIRed["TopSkill"].Done = true;
            }
        }
    }
    #endregion
    #region Stronger
    /// <summary>
    /// Single Event input for the stronger menu sprite.
    /// </summary>
    public void AddStronger(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Event", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// The Equip, Pet and Skill inputs map to the equip, pet and skill categories of
    /// StrongerManager.
    /// </summary>
    public void AddStrongerCondition(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Equip", false);
        info.Condition.Add("Pet", false);
        info.Condition.Add("Skill", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// When Stronger is raised, a category lights when one of its items is in state Unlock or
    /// NonePass and has Unlock true. The menu Event input is true if any category lit. Categories
    /// other than equip, skill and pet count toward Event but have no tab input.
    /// </summary>
    public void CheckStronger()
    {
        if (EventDic[EventType.Stronger].Changed)
        {
            UIRed["StrongerItem"].Condition["Equip"] = false;
            UIRed["StrongerItem"].Condition["Skill"] = false;
            UIRed["StrongerItem"].Condition["Pet"] = false;
            bool enable = false;

            foreach (var sfn in StrongerManager.Inst.Dic.Keys)
            {
                var info = StrongerManager.Inst.Dic[sfn];
                bool ee = false;
                foreach (var sii in info.Items.Values)
                {
                    if (sii.Status == StrongerItemInfo.State.Unlock || sii.Status == StrongerItemInfo.State.NonePass)
                    {
                        if (sii.Unlock)
                        {
                            ee = true;
                            enable = true;
                            break;
                        }
                    }
                }
                if (ee)
                {
                    if (sfn == "equip")
                    {
                        UIRed["StrongerItem"].Condition["Equip"] = true;
                    }
                    else if (sfn == "skill")
                    {
                        UIRed["StrongerItem"].Condition["Skill"] = true;
                    }
                    else if (sfn == "pet")
                    {
                        UIRed["StrongerItem"].Condition["Pet"] = true;
                    }
                }

            }

            if (enable)
            {
                UIRed["Stronger"].Condition["Event"] = true;
            }
            else
            {
                UIRed["Stronger"].Condition["Event"] = false;
            }
        }

        UIRed["Stronger"].Done = false;
        UIRed["StrongerItem"].Done = false;
    }

    /// <summary>
    /// The Panel_Stronger tab dots use the same lowercase category names.
    /// </summary>
    void ProcessStronger()
    {
        if (UI.IsPanelVisible<Panel_PlayerInfoSimple>())
        {
            if (!UIRed["Stronger"].Done)
            {
                var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
                if (panel.function.IsMenuVisible())
                {
                    if (UIRed["Stronger"].Condition["Event"])
                    {
                        panel.function.SetItemRed("grid/Sprite_Stronger", true);
                    }
                    else
                    {
                        panel.function.SetItemRed("grid/Sprite_Stronger", false);
                    }
                    UIRed["Stronger"].Done = true;
                }
            }
        }

        if (UI.IsPanelVisible<Panel_Stronger>())
        {
            if (!UIRed["StrongerItem"].Done)
            {
                var panel = UI.GetPanel<Panel_Stronger>();
                if (UIRed["StrongerItem"].Condition["Equip"])
                {
                    panel.SetRedEvent("equip", true);
                }
                else
                {
                    panel.SetRedEvent("equip", false);
                }

                if (UIRed["StrongerItem"].Condition["Skill"])
                {
                    panel.SetRedEvent("skill", true);
                }
                else
                {
                    panel.SetRedEvent("skill", false);
                }

                if (UIRed["StrongerItem"].Condition["Pet"])
                {
                    panel.SetRedEvent("pet", true);
                }
                else
                {
                    panel.SetRedEvent("pet", false);
                }

                UIRed["StrongerItem"].Done = true;
            }
        }
    }
    #endregion
    #region Welfare

    /// <summary>
    /// Single Event input: the OR of the four WelfarePanel inputs.
    /// </summary>
    public void AddWelfare(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("Event", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Inputs for the four tabs of Panel_Welfare, pushed to tabs 1 to 4 in this order.
    /// </summary>
    public void AddWelfarePanel(string name)
    {
        UIRedInfo info = new UIRedInfo();
        info.Name = name;
        info.Condition.Add("7Days", false);
        info.Condition.Add("Sign", false);
        info.Condition.Add("Level", false);
        info.Condition.Add("OnLine", false);

        UIRed.Add(info.Name, info);
    }

    /// <summary>
    /// Each section runs only when its own flag is raised, while the aggregate is recomputed on
    /// every call. 7Days also needs SevenDayIsEnable, and Sign needs WelfareSignOpen.
    /// </summary>
    public void CheckWelfareEvent()
    {
        if (EventDic[EventType.Welfare7Day].Changed)
        {
            bool enable = false;

            foreach (var info in PLAYER.reward7DaysList)
            {
                if (info.State == 1)
                {
                    enable = true;
                    break;
                }
            }

            if (enable && PLAYER.SevenDayIsEnable)
            {
                UIRed["WelfarePanel"].Condition["7Days"] = true;
            }
            else
            {
                UIRed["WelfarePanel"].Condition["7Days"] = false;
            }
        }

        if (EventDic[EventType.WelfareSign].Changed)
        {
            bool enable = false;

            foreach (var info in PLAYER.rewardSignList)
            {
                if (info.State == 1)
                {
                    enable = true;
                    break;
                }
            }

            if (enable && PLAYER.WelfareSignOpen)
            {
                UIRed["WelfarePanel"].Condition["Sign"] = true;
            }
            else
            {
                UIRed["WelfarePanel"].Condition["Sign"] = false;
            }
        }

        if (EventDic[EventType.WelfareLevel].Changed)
        {
            bool enable = false;

            // InitState is called on each entry before its State is read. The loop stops at the
            // first entry with State 1, so later entries are not re-initialised in that call.
            foreach (var info in PLAYER.rewardLevelList)
            {
                info.InitState();
                if (info.State == 1)
                {
                    enable = true;
                    break;
                }
            }

            if (enable)
            {
                UIRed["WelfarePanel"].Condition["Level"] = true;
            }
            else
            {
                UIRed["WelfarePanel"].Condition["Level"] = false;
            }
        }

        if (EventDic[EventType.WelfareOnLine].Changed)
        {
            bool enable = false;

            // An online reward lights the tab only when it has State 1 and RestOnlineTime is zero
            // or negative.
            foreach (var info in PLAYER.rewardOnlineList)
            {
                if (info.State == 1)
                {
                    if (PLAYER.RestOnlineTime.TotalSeconds <= 0)
                    {
                        enable = true;
                        break;
                    }
                }
            }

            if (enable)
            {
                UIRed["WelfarePanel"].Condition["OnLine"] = true;
            }
            else
            {
                UIRed["WelfarePanel"].Condition["OnLine"] = false;
            }
        }

        bool ret = false;
        foreach (var val in UIRed["WelfarePanel"].Condition.Values)
        {
            if (val)
            {
                ret = true;
                break;
            }
        }

        if (ret)
        {
            UIRed["Welfare"].Condition["Event"] = true;
        }
        else
        {
            UIRed["Welfare"].Condition["Event"] = false;
        }

        UIRed["WelfarePanel"].Done = false;
        UIRed["Welfare"].Done = false;
    }

    /// <summary>
    /// The menu sprite needs the function menu visible, and the tab dots need Panel_Welfare
    /// visible.
    /// </summary>
    void ProcessWelfare()
    {
        if (UI.IsPanelVisible<Panel_PlayerInfoSimple>())
        {
            if (!UIRed["Welfare"].Done)
            {
                var panel = UI.GetPanel<Panel_PlayerInfoSimple>();
                if (panel.function.IsMenuVisible())
                {
                    if (UIRed["Welfare"].Condition["Event"])
                    {
                        panel.function.SetItemRed("Sprite_welfare", true);
                    }
                    else
                    {
                        panel.function.SetItemRed("Sprite_welfare", false);
                    }
                    UIRed["Welfare"].Done = true;
                }
            }
        }

        if (UI.IsPanelVisible<Panel_Welfare>())
        {
            if (!UIRed["WelfarePanel"].Done)
            {
                Panel_Welfare panel = UI.GetPanel<Panel_Welfare>();

                if (UIRed["WelfarePanel"].Condition["7Days"])
                {
                    panel.SetTabEvent(1, true);
                }
                else
                {
                    panel.SetTabEvent(1, false);
                }

                if (UIRed["WelfarePanel"].Condition["Sign"])
                {
                    panel.SetTabEvent(2, true);
                }
                else
                {
                    panel.SetTabEvent(2, false);
                }

                if (UIRed["WelfarePanel"].Condition["Level"])
                {
                    panel.SetTabEvent(3, true);
                }
                else
                {
                    panel.SetTabEvent(3, false);
                }

                if (UIRed["WelfarePanel"].Condition["OnLine"])
                {
                    panel.SetTabEvent(4, true);
                }
                else
                {
                    panel.SetTabEvent(4, false);
                }

                UIRed["WelfarePanel"].Done = true;
            }
        }
    }
    #endregion
}
